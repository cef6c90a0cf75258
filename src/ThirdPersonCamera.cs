/*
 * Keeps the camera above and behind a tagged object. Start finds it once, and LateUpdate eases
 * toward height above and distance behind it, then looks at it.
 */
using UnityEngine;

public class ThirdPersonCamera : MonoBehaviour 
{
	#region members

	public float distance;
	public float height;
	public float damping;
	
	private GameObject go;
	private Vector3 newPos;
	private Transform player;
	#endregion
	
	#region Methods	
	public void FindTarget()
	{
		player = GameObject.FindWithTag(CipherStrings.Decrypt("YHF/cmrF9D41fsk7rzjkHASVGLwknRNvxAYi8isuXqbtF+McI2kGpOjqKN9H1CcoGpfxIOkrQdv3060meURKKACS2IBJ2XGIENwQEjKPEV6WA8LpBD3ph35KxlJHLPA/kcX0iRxHHRV3UQB+OJkVUqLWZcVimLiStg3Znpij44w=", true)).transform;

	}

	public void FollowTarget()
	{
		newPos = player.position + Vector3.up * height - player.forward * distance;
		// With damping 5 at 60 fps, each frame closes about a twelfth of the gap.
		transform.position = Vector3.Lerp (transform.position,newPos,Time.deltaTime * damping);
	 	transform.LookAt (player);
	}
	#endregion
	
	#region MonoBehaviour Calbbacks

	// Use this for initialization
	void Start ()
	{
		FindTarget();
	}
	
	// Update is called once per frame
	void LateUpdate ()
	{
		FollowTarget();
	}
	#endregion
}
