/*
 * Moves the object every frame along a direction picked at start, scaled by Speed, with an
 * optional gravity offset.
 */
using UnityEngine;

public class CFX_Demo_RandomDirectionTranslate : MonoBehaviour 
{
	public bool GravityEnabled = false;

	private Vector3 direction;
	public float Speed = 30.0f;
	public Vector3 DirectionBias = Vector3.zero;
	public Vector3 AxisScale = Vector3.forward;

	private void Start()
	{
		RandomizeDirection();
	}

	//Randomize the direction within the defined range
	public void RandomizeDirection()
	{
		// All three components fall in 0 to 360, so the normalized vector has no negative part;
		// for example, (90,180,0) gives about (0.45,0.89,0).
		direction = new Vector3(Random.Range(0.0f, 360.0f), Random.Range(0.0f, 360.0f), Random.Range(0.0f, 360.0f)).normalized;
		// With the default AxisScale only z survives, so the motion is straight along local
		// forward plus DirectionBias.
		direction.Scale(AxisScale);
		direction += DirectionBias;
	}

	void Update()
	{
		MoveObject();
	}

	public void MoveObject()
	{
		transform.Translate(direction * Speed * Time.deltaTime);
		if(GravityEnabled)
		{
			// Gravity is added as a fixed per-second offset and does not build up over time.
			transform.Translate(Physics.gravity * Time.deltaTime);
		}
	}
}
