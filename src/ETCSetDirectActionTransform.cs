/*
 * Registers this GameObject's transform with ETCInput as the direct-action target for up to two
 * named actions, once in Start.
 */
using System;
using UnityEngine;

[AddComponentMenu("EasyTouch Controls/Set Direct Action Transform ")]
public class ETCSetDirectActionTransform : MonoBehaviour
{
	void Start()
	{
		SetDirectActions();
	}


	/// <summary>
	/// Being public, this method can be called again to re-register after the names change. A null
	/// or empty name is skipped, so either action can be left unset.
	/// </summary>
	public void SetDirectActions()
	{
		if (!string.IsNullOrEmpty(this.PrimaryActionName))
		{
			ETCInput.SetDirectActionTransform(this.PrimaryActionName, base.transform);
		}
		if (!string.IsNullOrEmpty(this.SecondaryActionName))
		{
			ETCInput.SetDirectActionTransform(this.SecondaryActionName, base.transform);
		}
	}

	private void ApplyDirectActions()
	{
		if (!string.IsNullOrEmpty(this.PrimaryActionName))
		{
			ETCInput.SetDirectActionTransform(this.PrimaryActionName, base.transform);
		}
		if (!string.IsNullOrEmpty(this.SecondaryActionName))
		{
			ETCInput.SetDirectActionTransform(this.SecondaryActionName, base.transform);
		}
	}

	public string PrimaryActionName;

	public string SecondaryActionName;
}
