/*
 * Removes a finished particle effect. CheckIfAlive waits half a second, then checks whether this
 * system or any child system is still alive; once none is, it disables the object if
 * DeactivateOnly is set, otherwise destroys it.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(ParticleSystem))]
public class CFX_AutoDestructShuriken : MonoBehaviour
{
	public bool DeactivateOnly = false;

	private void OnEnable()
	{
		StartDestructCheck();
	}

	public void StartDestructCheck()
	{
		StartCoroutine(CipherStrings.Decrypt("J0rAv2LSInXAVkw8zo4JBQUwoVU5ZJRwOoNsqCC+zbF2hrdl2cTkvqIJkJol6jriC+vvEuB7urIXPxdPVC0dDhuXwxBB75st7hv7n8IF/C81SBTq+S1B7eNOEAa/WCCZ4iHCuxPhmruauryoTX77jxyyez7niU2mgC7P3JCLsqc=", true));
	}

	IEnumerator CheckIfAlive ()
	{
		yield return new WaitForSeconds(0.5f);
		if(GetComponent<ParticleSystem>().IsAlive(true) == false)
		{
			if(DeactivateOnly)
			{	
				gameObject.SetActive(false);
			} 
			else 
			{
				Destroy(gameObject);
			}
		} else
		{
			// Still alive, so it starts a fresh coroutine for the next half-second check.
			StartCoroutine(CheckIfAlive());
		}
	}
}
