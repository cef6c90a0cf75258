/*
 * Spins the object every frame by RotationPerSecond degrees, scaled by frame time, in the chosen
 * space.
 */
using UnityEngine;

public class CFX_AutoRotate : MonoBehaviour 
{
	public Vector3 RotationPerSecond;
	public Space RotationSpace = Space.Self;

	void Update()
	{
		RotateObject();
	}

	public void RotateObject()
	{
		transform.Rotate(RotationPerSecond * Time.deltaTime, RotationSpace);
	}
}
