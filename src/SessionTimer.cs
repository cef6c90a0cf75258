/*
 * Holds one shared countdown in static fields: Start records the UTC start time and the length,
 * and TimeLeft returns what remains, clamped to zero once the time has run out.
 * UnixTimeMilliseconds gives whole milliseconds since 1970 UTC.
 */
using System;

public static class SessionTimer
{
	public static DateTime StartTime;
	public static TimeSpan Duration;
	public static TimeSpan TimeLeft
	{
		get
		{
			TimeSpan ts = Duration - (DateTime.UtcNow - StartTime);
			if (ts.TotalSeconds <= 0.0)
			{
				return TimeSpan.Zero;
			}
			return ts;
		}
	}

	public static long UnixTimeMilliseconds()
	{
		return (long)(DateTime.UtcNow - Epoch).TotalMilliseconds;
	}

	public static void Start(TimeSpan duration)
	{
		StartTime = DateTime.UtcNow;
		Duration = duration;
	}

	private static DateTime Epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
}
