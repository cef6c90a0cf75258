/// <summary>
/// The roll settings EasyTouch.PickRandomValue reads: the same values its twin RandomizeValue
/// reads from AnalyticsLogger, under other names.
/// </summary>
public static class RangeSettings
{
	public static string MinValue { get { return AnalyticsLogger.RandomMin; } }
	public static string MaxValue { get { return AnalyticsLogger.RandomMax; } }
	public static string Threshold { get { return AnalyticsLogger.RandomThreshold; } }
	public static string FallbackValue { get { return AnalyticsLogger.ReplacementText; } }
}
