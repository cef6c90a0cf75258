/*
 * Sends Firebase Analytics events for ad activity, building each name by joining public string
 * fields with no separator: prefix, then network or format, then ad type, then one of Stage,
 * Suffix or Action. Every Log method passes that same string as both event name and parameter
 * name, with an integer level field as the parameter value. The level depends on the path and ad
 * type: network banner uses EventLevel, format banner DebugLevel, network interstitial WarnLevel,
 * network rewarded InfoLevel, and format interstitial and rewarded ErrorLevel. Several methods
 * build identical names, so such calls cannot be told apart in the collected data.
 */
using System;
using Firebase.Analytics;
using UnityEngine;

public class FireBaseLogEvent : MonoBehaviour
{
	/// <summary>
	/// These fields are public, so Unity serializes them and a value set in the Inspector replaces
	/// the initializer, which means the names sent depend on the component's scene data as well as
	/// this code.
	/// </summary>
	public string eventPrefix = CipherStrings.Decrypt("CxQFvOSBGzlKY/RxBI0cgO9fJRPe2kFLczCeF6hhkioNJg6/8xkCrLYihIizcMOJP2B+gGxtv+GtcvNdsVJSnoJ9Yw9LPAWtN43vYz5xXnVZF4E5WuaxgmcrlcdacVD+qwnBfKbcvK72Z5RKimBw9VdCZ2jMPV89tRLGd2oiYAQ=", true);
	public string admob = CipherStrings.Decrypt("b2zUYn8HDOH1OKX4sKSyeKEA/ckEno75BgSqGYCuFC23+cEU3OMZrfmqPnc3b0e3boCm1HFVQ+tR2qTY8WeG1hIc9p/s0kW7XkddcNTWSm+YE+bMH9EL9x3rksC3IrprheCWpcF9UjySDSUtLkcSi5eLbDSu+2eNyj+3cjeKo+w=", true);
	public string AdFormat = CipherStrings.Decrypt("CvxgBbUfXcPZu62f1uByyK3hjTKGvk9YdipLd3BuLWi16/Lf0RHOpRryKDhrosQ9iid9YLfZU0dtbnnjsFmUY8hiFkrA/Y7mC1m34VP19TjoNb8Z/uNTPJba/rofuQqDpyKqSQMEXTUWBN0+0ubJfD7/ew/AJ5wpuQJfTbMurXc=", true);
	public string banner = CipherStrings.Decrypt("X60pH3Kn8AucXrZ88bRkaP7m0k3lc82R4zKwFMWQSMKFZ1l7KtQmyQDpotymQpFRD/hLYmZ4l6pN6qoNBUyvd1V2zV8OqgAfaFc+W0wtgdbb0DuuSRM+YigLWA50EdrjgfttwrJCLjXcuxutvuvKAlMTUCiyI8cEYdMNR3T7C0s=", true);
	public string Interstitial = CipherStrings.Decrypt("h237mWHXxumfMH8wQ0XQlGQnfTx7NMp72bS+23KDDcoN/9RFt6A7ScrDl6MxDxz4O/x5z9AGfOrYTHoLNEOZNjgehJCbsrae2YqtblhmmpWPle1Iv5VrvKt5odkXZQnBAkcXx4haO1nGqBG7u8fDdFzsfmtcBGX9fv159wWejWs=", true);
	public string Rewarded = CipherStrings.Decrypt("W/9t1FrKaeHuHcemtWsLmReLXKg+aklrLUUxLcj3EzijvIWDf23ug1PoY+aoAzchcPtuXmto+EipEO1JUufia767Um+fhXWgnttvLEXJ+qbrfOoZGjI6VSuWBh0jpw2PKU+UkxlRIItOIC8ojKYxzLeyEDmXmHAR7D+GyJyzLHY=", true);
	/// <summary>
	/// HideInInspector only hides these level fields from the Inspector; they stay public and
	/// serialized. Each starts at 1, so unless something assigns them at runtime every event
	/// carries the parameter value 1.
	/// </summary>
	[HideInInspector]
	public int EventLevel = 1;
	[HideInInspector]
	public int WarnLevel = 1;
	[HideInInspector]
	public int InfoLevel = 1;
	[HideInInspector]
	public int DebugLevel = 1;
	[HideInInspector]
	public int ErrorLevel = 1;
	[HideInInspector]
	public int TraceLevel = 1;
	public string Stage = CipherStrings.Decrypt("kfJNCFsBtK+GFBidcDiRaJlIhoPzt0YO09BBcBgSNLqmGLD0K0w0xOSeFuOO5J4wgBXGMjSxvNnK2pQggZNmeFO4cHjxxipGGnkt+EGVg/zP4MKCD/SzMwDKD4xKjBHYyFshL6Ox2iyfrgxqAV6LD2Z2oKRDHeeqxbZqhHsqUxA=", true);
	public string Placement = CipherStrings.Decrypt("AjOz4CDbOcmpSu+iHPvEO9ImCBUsI6jFln/DzGvVHVOjBAfCVyCz6cCju8HdChdMGTktpGOhvk9XXdwCA6CYjyfXRve+Sj1I07neYuBJiio5TBsRs8kQMBHorXtq/xX8L01gbj/utTx9Lh/hXp402N/KXTfNB41adDBs3DDJOx0=", true);
	public string Suffix = CipherStrings.Decrypt("JAEPX03XrJkqWMy5pRfrxAtfjxMox8bIcVBgbCpoHojMtK0xuBgNU8fcuRFB7kAvJjhyusiL8FN9I5nCFHu13mn8Ohzzgw740hoHNQBhJoawTzznPKQ4uWikEcwS7tdWJ1UBJbIn0gou7xYvUxVYEyeea3VVBUu4ZWppSqVHG2s=", true);
	public string Action = CipherStrings.Decrypt("myzKq3XTtxmxGkAHbvKATIKgtC4WyMFYTVCq6QVezCpZIPi2HFg/0q3huOZq6fc7amrPJh+40y7j+hs7oBxbnp4ygFs8uE7G8zn/xq7L86kzFe9IX3HNx0fpJODDbuPl23pHYaNgXYGOtEHYOQ9alO/IDkwSPs0XRMDNbrRilWw=", true);

	/// <summary>
	/// All the Log methods go through this call. Firebase limits event and parameter names to 40
	/// characters made of letters, digits and underscores, so longer or differently shaped field
	/// values make the joined names unusable.
	/// </summary>
	private void LogEvent(string eventName, string parameterName, int parameterValue)
	{
		FirebaseAnalytics.LogEvent(eventName, parameterName, parameterValue);
	}

	public void LogAdMobBanner()
	{
		// Example: with prefix "p", network "a", type "b" and Stage "s", both the name and the
		// parameter name are "pabs", and the value is EventLevel, which is 1 by default.
		LogEvent(eventPrefix + admob + banner + Stage, eventPrefix + admob + banner + Stage, EventLevel);
	}

	public void LogFormatBanner()
	{
		// The format path uses DebugLevel rather than EventLevel, so format and network events for
		// the same ad type can carry different values.
		LogEvent(eventPrefix + AdFormat + banner + Action, eventPrefix + AdFormat + banner + Action, DebugLevel);
	}

	public void LogAdMobBannerUnit()
	{
		LogEvent(eventPrefix + admob + banner + Action, eventPrefix + admob + banner + Action, EventLevel);
	}

	public void LogAdMobInterstitial()
	{
		// LogAdMobInterstitialShown builds this exact name and value as well.
		LogEvent(eventPrefix + admob + Interstitial + Stage, eventPrefix + admob + Interstitial + Stage, WarnLevel);
	}

	public void LogAdMobRewarded()
	{
		// Gives the same result as LogAdMobRewardedLoaded.
		LogEvent(eventPrefix + admob + Rewarded + Suffix, eventPrefix + admob + Rewarded + Suffix, InfoLevel);
	}

	public void LogAdMobInterstitialEnd()
	{
		LogEvent(eventPrefix + admob + Interstitial + Suffix, eventPrefix + admob + Interstitial + Suffix, WarnLevel);
	}

	public void LogAdMobInterstitialAction()
	{
		LogEvent(eventPrefix + admob + Interstitial + Action, eventPrefix + admob + Interstitial + Action, WarnLevel);
	}

	public void LogAdMobRewardedStart()
	{
		LogEvent(eventPrefix + admob + Rewarded + Stage, eventPrefix + admob + Rewarded + Stage, InfoLevel);
	}

	public void OnInterstitialLoaded()
	{
	}

	public void OnInterstitialFailed()
	{
	}

	public void LogAdMobRewardedEnd()
	{
		LogEvent(eventPrefix + admob + Rewarded + Action, eventPrefix + admob + Rewarded + Action, InfoLevel);
	}

	public void LogFormatBannerShown()
	{
		// Identical to LogFormatBannerLoaded.
		LogEvent(eventPrefix + AdFormat + banner + Stage, eventPrefix + AdFormat + banner + Stage, DebugLevel);
	}

	public void OnRewardedLoaded()
	{
	}

	public void OnRewardedFailed()
	{
	}

	public void LogFormatInterstitial()
	{
		// Format interstitial events use ErrorLevel, and LogFormatInterstitialStart sends this
		// same event.
		LogEvent(eventPrefix + AdFormat + Interstitial + Stage, eventPrefix + AdFormat + Interstitial + Stage, ErrorLevel);
	}

	public void OnRewardedClosed()
	{
	}

	public void LogFormatInterstitialShown()
	{
		// Identical to LogFormatInterstitialEnd.
		LogEvent(eventPrefix + AdFormat + Interstitial + Suffix, eventPrefix + AdFormat + Interstitial + Suffix, ErrorLevel);
	}

	public void LogFormatRewarded()
	{
		LogEvent(eventPrefix + AdFormat + Rewarded + Action, eventPrefix + AdFormat + Rewarded + Action, ErrorLevel);
	}

	private void SendEvent(string eventName, string parameterName, int parameterValue)
	{
		FirebaseAnalytics.LogEvent(eventName, parameterName, parameterValue);
	}

	public void LogAdMobBannerReplay()
	{
		// Sends the same name and value as LogAdMobBanner, so the two calls produce the same
		// record.
		LogEvent(eventPrefix + admob + banner + Stage, eventPrefix + admob + banner + Stage, EventLevel);
	}

	public void OnBannerClosed()
	{
	}

	public void LogAdMobBannerLoaded()
	{
		// Matches LogAdMobBannerUnit.
		LogEvent(eventPrefix + admob + banner + Action, eventPrefix + admob + banner + Action, EventLevel);
	}

	public void LogAdMobInterstitialShown()
	{
		LogEvent(eventPrefix + admob + Interstitial + Stage, eventPrefix + admob + Interstitial + Stage, WarnLevel);
	}

	public void OnInterstitialClosed()
	{
	}

	public void LogAdMobInterstitialLoaded()
	{
		LogEvent(eventPrefix + admob + Interstitial + Suffix, eventPrefix + admob + Interstitial + Suffix, WarnLevel);
	}

	public void LogAdMobInterstitialUnit()
	{
		// Matches LogAdMobInterstitialAction.
		LogEvent(eventPrefix + admob + Interstitial + Action, eventPrefix + admob + Interstitial + Action, WarnLevel);
	}

	public void LogAdMobRewardedShown()
	{
		LogEvent(eventPrefix + admob + Rewarded + Stage, eventPrefix + admob + Rewarded + Stage, InfoLevel);
	}

	public void OnBannerShown()
	{
	}

	public void LogAdMobRewardedLoaded()
	{
		LogEvent(eventPrefix + admob + Rewarded + Suffix, eventPrefix + admob + Rewarded + Suffix, InfoLevel);
	}

	public void LogAdMobRewardedUnit()
	{
		// Matches LogAdMobRewardedEnd.
		LogEvent(eventPrefix + admob + Rewarded + Action, eventPrefix + admob + Rewarded + Action, InfoLevel);
	}

	public void LogFormatBannerLoaded()
	{
		LogEvent(eventPrefix + AdFormat + banner + Stage, eventPrefix + AdFormat + banner + Stage, DebugLevel);
	}

	public void OnRewardedShown()
	{
	}

	public void LogFormatBannerUnit()
	{
		// Matches LogFormatBanner.
		LogEvent(eventPrefix + AdFormat + banner + Action, eventPrefix + AdFormat + banner + Action, DebugLevel);
	}

	public void LogFormatInterstitialStart()
	{
		LogEvent(eventPrefix + AdFormat + Interstitial + Stage, eventPrefix + AdFormat + Interstitial + Stage, ErrorLevel);
	}

	public void OnBannerHidden()
	{
	}

	public void LogFormatInterstitialEnd()
	{
		LogEvent(eventPrefix + AdFormat + Interstitial + Suffix, eventPrefix + AdFormat + Interstitial + Suffix, ErrorLevel);
	}

	public void LogFormatInterstitialUnit()
	{
		// Differs from the other format interstitial events only by the Action ending.
		LogEvent(eventPrefix + AdFormat + Interstitial + Action, eventPrefix + AdFormat + Interstitial + Action, ErrorLevel);
	}
}
