/*
 * Defines an empty MonoBehaviour component with no fields or behaviour.
 */
using UnityEngine;

public class Ball : MonoBehaviour 
{
	#region Methods	
	#endregion
}
