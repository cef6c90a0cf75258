/*
 * Gives the object one random orientation at start. Each Euler angle is drawn on its own between
 * the matching RotationMin and RotationMax components.
 */
using UnityEngine;

public class CFX_Demo_RandomDir : MonoBehaviour 
{
	public Vector3 RotationMin = new Vector3(0.0f,0.0f,0.0f);
	/// <summary>
	/// By default only the yaw varies, over a full turn.
	/// </summary>
	public Vector3 RotationMax = new Vector3(0.0f, 360.0f, 0.0f);

	private void Start()
	{
		RandomizeRotation();
	}

	//Randomize the direction within the defined range
	public void RandomizeRotation()
	{
		transform.eulerAngles = new Vector3(Random.Range(RotationMin.x, RotationMax.x),
								Random.Range(RotationMin.y,RotationMax.y),
								Random.Range(RotationMin.z,RotationMax.z));
	}
}
