using UnityEngine;
using System.Collections;

public class CFX_ShurikenThreadFix : MonoBehaviour {
	private ParticleSystem[] particleSystems;

	public void DisableEmissionAndRestart () {
		// This is fetched again on each enable, so systems added since are included.
		particleSystems = GetComponentsInChildren<ParticleSystem> ();
		//Disable emission first to make sure emission module doesn't set it to true anyway
		foreach (ParticleSystem curPS in particleSystems) {
			curPS.enableEmission = false;
		}
		//Restart
		StartCoroutine(CipherStrings.Decrypt("ewDL6tpzISJqS+hoFQMFk3icTKNPhlvEo7OJEcTlUudUhLNlAwBfyXYa8mAQsIZ4rJoXZE2/lxeFlG9s+25Ubh1S9brg4vpmfN0Z9qlfavi4eCI+D0+umjEPn7xws0VHJZMUGHe+NUqt73gPdJbfIaHhbf7wf+8lACD8OLH6RTw=", true));
	}

	IEnumerator WaitFrame() {
		//Wait one frame
		yield return null;

		//Enable
		foreach (ParticleSystem curPS in particleSystems) {
			// This runs one frame after emission was turned off, and Play(true) also restarts each
			// system's children.
			curPS.enableEmission = true;
			curPS.Play (true);
		}
	}

	void OnEnable () {
		DisableEmissionAndRestart();
	}
}
