/*
 * Wraps the Facebook SDK. Initialize starts the SDK the first time, or only reports an app
 * activation if it is already running. The init callback activates the app only after a successful
 * start and otherwise writes a debug message, while the hide callback freezes game time while the
 * SDK's UI covers the game. The two logging methods call FB.LogAppEvent directly without checking
 * initialization, so Initialize is expected to have run first.
 */
using System.Collections.Generic;
using Facebook.Unity;
using UnityEngine;

public class FacebookLogEvent : MonoBehaviour
{
	/// <summary>
	/// Repeated calls after a successful init skip FB.Init and only call FB.ActivateApp, so each
	/// later call records another activation rather than reinitializing.
	/// </summary>
	public static void Initialize()
	{
		if (!FB.IsInitialized)
		{
			FB.Init(OnInitComplete, OnHideUnity);
		}
		else
		{
			FB.ActivateApp();
		}
	}

	private static void OnInitComplete()
	{
		// The state is checked again because this callback runs when init completes, and the else
		// branch covers an init that finished without the SDK being ready.
		if (FB.IsInitialized)
		{
			FB.ActivateApp();
		}
		else
		{
			Debug.Log(CipherStrings.Decrypt("Qv/3MzHJrs2gcllSDCvLCSVKxa/+2Ew7ipsNl62nWOHX+esMpYQoqT/lbzmgjDt/L2V8zGMnlif/SZnMiPBgvqIlkLOWwdx3QsBqAD1O0AeOESuvLfODI0ngmFlz7spCdAQnoCNMcAzkjQTWnbvv0lFUvZKblG0Bu/ZzklWv2NQ=", true));
		}
	}

	/// <summary>
	/// A timeScale of 0 stops time-scaled updates and physics while the SDK's UI is shown, and the
	/// true case sets it to 1 instead of any scale that was in effect before.
	/// </summary>
	private static void OnHideUnity(bool isGameShown)
	{
		if (!isGameShown)
		{
			Time.timeScale = 0f;
		}
		else
		{
			Time.timeScale = 1f;
		}
	}

	/// <summary>
	/// The float argument becomes the event's value to sum, and three parameters go with it: the
	/// first two have empty values and the third a fixed string.
	/// </summary>
	public static void LogValueEvent(float value)
	{
		Dictionary<string, object> d;
		d = new Dictionary<string, object>();
		d[CipherStrings.Decrypt("a2CQafs3M0Ra4/aspqORMDH7/r9wsxtun59np0ayN2F7ijIjct1D5q/5rZ7Ne7kV8//zkhaMeUC3qCaWMhaPE7QUgZN3hHaQBxQRK6F7zpk1iBN3oQjEYVMZWbgmfGJthAK1DQDReAQ2IvfV9gFzMb6NJZ7mZKzHtHTXYYgza4s=", true)] = string.Empty;
		d[CipherStrings.Decrypt("MgZzbkWHqzxxcyxjDq1N9yLoyYUcW+2wm8cAQU9XLFr04BEb30dOf9yG9H5NVTg1p6KeM8qw21Ez+tovIe2WYAXc231EzgTM5EKJsow35XC22oL1PAcutkWXVQAeqn8q5FKYnLPm2YlRnTQPBw7b5S54wCpMsr7ay1bzZSYy9hE=", true)] = string.Empty;
		d[CipherStrings.Decrypt("C/xgpo1d5DLjihkjfdsBTd6rYaNrbYQygLjN+fwveXzaskFtFALVRx052o12k5ELvTU3SZ04hv669zke4AIGVY/msO6s+wgFDSI2tj+hapUefLrk6bwL23NzKhnTZ5X456kXdug5nZbeFnhfQ7uebZcwbpfHGvhqfnwqIyy9z+c=", true)] = CipherStrings.Decrypt("LTIASMlNk43SdHjwd8ZsurKdxaOMp67HUMI/u8AkXb2lTcXJUVn3ilgphol6AY1ZQm0Z/TKhLlpNLFA9osffn20+OVHCoTNuXZOFFYgpzPbPx8Bn/4MvfvlD+2PrLct9sPrYOtYqXI8QRqCftZEV4ORTYKjChyFVLPdhc0IVLzM=", true);
		FB.LogAppEvent(CipherStrings.Decrypt("QjQauGCjdrYh9J5bxPK+aPSqzdwUzQUpf1oQpQFqGvfm4DUH0sLx9wOuAJjdOnRSSj14E/OMSmH4IaVIL2w7Ga2ASnRxvTUH7NFQIfJLKKFyUE27aQtqCUoO4ltQ56rTAzQPHzFlfSrBSv3FWbFX76qPXGlnzBUFTSGbOWNdxws=", true), value, d);
	}

	/// <summary>
	/// Built the same way as LogValueEvent but with its own keys and event name, with the level
	/// sent as the value to sum.
	/// </summary>
	public static void LogLevelEvent(float level)
	{
		Dictionary<string, object> d;
		d = new Dictionary<string, object>();
		d[CipherStrings.Decrypt("NJOYrGKVz5n+QkkYijKXTb/vF7Hw6oqvjuY72wjnxnrBJdFjFKVU1WA50qynDYnYZk8SRR01tqIhHTh8CqoYV76u1ZrAbsXJx68DJU+d2/HN+oyiQefXveWN6qcVFFM34Rg8UmhmSGWbaTX2Xy3zdr6+Gcq/HHMg7ND9XXtpIms=", true)] = string.Empty;
		d[CipherStrings.Decrypt("TERxsiMGqX+8i+Nftt8RM2qT/We4V6F0FomTtgvV91qkuykbO5JMb2Gv+Co5BVi/nZGBBYk4VueKB4rrBKHVDWvhmfFlWJm1hykNuBYEarJpwlJH4TqCz94VERhpO0ADKlg9asU1D4Zj7ER73m58ykJ2xSRP559ddUU3pd4EbBg=", true)] = string.Empty;
		d[CipherStrings.Decrypt("jn2o7OrRbi2lj6IRl//uEKmn7U3BTLabSGcaE7qSkSyybLYCyi4AnPFmNub0hMgcmMdTuKcyrTcn8pfnyImHZsy+YQ1ZaEG5RVwfZ96vIMviUbnZ7rFCnrEkGXsuzEIu8tLUrJvonKHxlDBcFdJ3llZ0J70lzyF5rCM5PHVuIXI=", true)] = CipherStrings.Decrypt("cvD4ZTqxKTEpuKlBiVVWQ1tLWJTNjqdTrO08tmZKW74h2nfC6V8mWDFV2B4zLoNoHdnElW5DC3rrBmXqRyAiw65r2tahn5S8eMleP7ZUtgkgVF6Nmshdm8DFKr7lfh7R0dHnWV2Gj5RjE6hhHTmsLsw4G88xbcCSgAD576g3g/Y=", true);
		FB.LogAppEvent(CipherStrings.Decrypt("WzfxltFz1iPEToMrnUNKn8KliMdIq/93ZwJvAgj6A8hh/80Ye/SgVmmCFRmJFs1+KpvIfdAgTVdnaJS/BX17/V9NAt527rlj8901/IoskFY6433DGPd5tXIhr+gTI4swYCTqdOi/rxT9fyooF03M826P+4Grjq2/zXMX2Cd7iZ0=", true), level, d);
	}

}
