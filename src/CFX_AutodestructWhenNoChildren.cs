/*
 * Destroys its own game object on the first frame it has no child transforms.
 */
using UnityEngine;

public class CFX_AutodestructWhenNoChildren : MonoBehaviour
{
	void Update ()
	{
		DestroyIfNoChildren();
	}

	public void DestroyIfNoChildren()
	{
		if(transform.childCount == 0)
		{
			Destroy(this.gameObject);
		}
	}
}
