/*
 * Orbits this transform around OrbitTarget about the world up axis at RotationSpeed degrees per
 * second.
 */
using UnityEngine;

public class CFX_Demo_RotateCamera : MonoBehaviour 
{
	public Transform OrbitTarget;
	public float RotationSpeed = 30.0f;
	/// <summary>
	/// Because the flag is static, one change pauses or resumes every instance.
	/// </summary>
	public static bool OrbitEnabled = true;
	
	void Update ()
	{
		Orbit();
	}

	public void Orbit()
	{
		if(OrbitEnabled)
		{
			transform.RotateAround(OrbitTarget.position, Vector3.up, RotationSpeed * Time.deltaTime);
		}
	}
}
