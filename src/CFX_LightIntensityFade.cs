using UnityEngine;

[RequireComponent (typeof(Light))]
public class CFX_LightIntensityFade : MonoBehaviour {

	//Delay before fading in seconds
	public float FadeDelay = 0.0f;
	public float TargetIntensity = 0.0f;

	//Private Intensity
	private float startIntensity;

	//Destroy on fade
	public bool DestroyOnFinish = false;

	//Private duration timer
	private float timer = 0.0f;

	//Private delay timer
	private float delayTimer;
	//Fade out time in seconds
	public float FadeDuration = 1.0f;

	public void CaptureStartIntensity() {
		startIntensity = GetComponent<Light>().intensity;
	}

	public void ResetFade() {
		//Assign values
		timer = 0;
		delayTimer = FadeDelay;
		//Disable light if necessary
		if (FadeDelay > 0) GetComponent<Light>().enabled = false;
	}
	
	//Update
	public void UpdateFade() {

		//Wait for delay
		if (delayTimer > 0) {
			delayTimer -= Time.deltaTime;
			//Enable light if necessary
			if (delayTimer <= 0) GetComponent<Light>().enabled = true;
			// The frame the delay ends does not advance the fade.
			return;
		}
		// A zero FadeDuration makes 0/0 NaN, so this comparison fails and no fade runs.
		if (timer / FadeDuration < 1.0f)
		{
			// This is set before the timer grows, so with start 2, target 0, duration 1 and timer
			// 0.25 the intensity is 1.5.
			GetComponent<Light>().intensity = Mathf.Lerp(startIntensity, TargetIntensity, timer / FadeDuration);
			
			//Increase duration timer
			timer += Time.deltaTime;
		} else if (DestroyOnFinish) {
			//Destroy this gameObject
			Destroy(gameObject);
		}
	}

	void Start () {
		CaptureStartIntensity();
	}

	void OnEnable () {
		ResetFade();
	}

	void Update () {
		UpdateFade();
	}
}
