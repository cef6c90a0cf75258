/*
 * Carries one notification's settings to NotificationScheduler.ShowNotification. Sound, vibration
 * and lights start enabled.
 */
using System;
using UnityEngine;

public class NotificationData
{
    public int NotificationId;

    /// <summary>
    /// ShowNotification converts this to whole milliseconds before sending it.
    /// </summary>
    public TimeSpan Delay;

    public string Title;

    public string Message;

    public string Ticker;

    public Color NotificationColor;

    public string IconName;

    public bool EnableSound = true;

    public bool EnableVibration = true;

    public bool EnableLights = true;

    public NotificationIcon SmallIcon { get; set; }
}
