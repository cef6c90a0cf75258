/*
 * Schedules and cancels local notifications on Android by calling static methods of a Java class
 * through AndroidJavaClass. The two Schedule methods build a NotificationData with a random id and
 * with sound, vibration and lights enabled. They hand it to ShowNotification, which flattens it
 * into primitive arguments: milliseconds, 0/1 flags, icon name strings and a packed RGB color.
 * ShowNotification returns the id so a caller can later pass it to CancelNotification, while
 * CancelAll needs no id. Class and method names are produced by CipherStrings.Decrypt on each
 * call.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

using System.Security.Cryptography;
using System.Security;

public static class NotificationScheduler
{
    private const string kAndroidNotificationControllerFQCN = "com.hippogames.simpleandroidnotifications.Controller";
    private const string kAndroidUnityPlayerClass = "com.unity3d.player.UnityPlayerActivity";
    static public void CancelAll()
    {
        var controller = new AndroidJavaClass(CipherStrings.Decrypt("M5Kkg9g5kG/6OZiR6V/O449BohwRWV52mPQTmIzYELXh1dZ9uh5hayB+nzz6BAEou1yiiwHP0txUsxXfauL5di9JDs8PKCXHGJWZ3XJJXvE6aHNRJpC/Plq1/MXnoJn7lIP6EXYIRoD2VQ7AZmpU+ITRwAesmnQ0h3o45Yoh1R0=", true));
        controller.CallStatic(CipherStrings.Decrypt("aRZoDbEJR6EF+u1rYaj0UEHAJl7heFNTns2dDUbHP+i+TN28K6N5GMdV5Xp5fTjUZW/0nxvfho6z/6jbjoPWvkGXIbk0uwiD9PEW6qUB72wl4kS0vROdGZXNV+Atdi46k3d6ncdu8Fq91NOprgBslsSCDMicNS7dqpMhKjRwVCo=", true));
    }

    /// <summary>
    /// This differs from ScheduleNotification only in IconName, which is set to a decrypted string
    /// instead of an empty one.
    /// </summary>
    static public int ScheduleNotificationWithIcon(TimeSpan time, string title, string message, Color smallIconColor, NotificationIcon smallIcon = NotificationIcon.app)
    {
        // The id comes from Random.Range(0, int.MaxValue), so it lies between 0 and int.MaxValue -
        // 1. Two calls can draw the same id.
        return ShowNotification(new NotificationData()
        {
            NotificationId = UnityEngine.Random.Range(0, int.MaxValue),
            Delay = time,
            Title = title,
            Message = message,
            Ticker = message,
            EnableSound = true,
            EnableVibration = true,
            EnableLights = true,
            SmallIcon = smallIcon,
            NotificationColor = smallIconColor,
            IconName = CipherStrings.Decrypt("YLPWkYDFB+WHKH6sceMFAAS2ayc3Gm/v4/BWOgdOl6Ermi1iWIx+SmDUC98ERuXaAKH3UDCqxqOwZkak/Yai4HA8dJQ0un56fxW8F6pGqnQvWpXrlpTWB0FBsb6LISt8ZMZ6dWvWcsNYDWU9fSF+7DAvw3q6fcOWos7gtIjyIJM=", true)
        });
    }

    static public int ShowNotification(NotificationData pars)
    {
        var controller = new AndroidJavaClass(CipherStrings.Decrypt("cxjsXPAItVLjfsMYeGBBX1nGhBH097085R11cxqlkhUnK4eMQ/7/twlz13Xbh5XlpAINoIqZkUu6MQ//ONMlYlIZkweepTVjb/lNYAV/4M8UGY8KcLgneP9YBInvFX65luWlvZCW6sHaMWIky7CiD7XjtxgPZ5gT9zSlBpk1SQ8=", true));
        // The cast truncates fractional milliseconds, so a delay of 1.5 ms becomes 1. A negative
        // TimeSpan stays negative.
        long delayMilliseconds = (long)pars.Delay.TotalMilliseconds;

        // Arguments go in a fixed order: id, delay, title, message, ticker, then 0/1 flags for
        // sound, vibration and lights, then icon name, small icon name, packed color and one more
        // decrypted string. This order must match the Java method's parameter list.
        controller.CallStatic(CipherStrings.Decrypt("kW0J8v02QpOijOHkr3x3RmOTwKkeLtLgT9+gm5QwLx7RvHY1QLw6W1sHseyght8eAfeNMLaXQYSRAFnx0WV7YWcSPYdFJU+xrhul+NZVSV0H+ergxwiIrXIyx7iomNiVKqm9lROkJJcDJQi0tDqY8UNmr9GdEf0vYfY8ZYoz58M=", true),
            pars.NotificationId,
            delayMilliseconds,  // milliseconds before the notification is displayed
            pars.Title,
            pars.Message,
            pars.Ticker,
            pars.EnableSound ? 1 : 0,
            pars.EnableVibration ? 1 : 0,
            pars.EnableLights ? 1 : 0,
            pars.IconName,
            GetIconName(pars.SmallIcon),
            ColorToRGB(pars.NotificationColor),
            CipherStrings.Decrypt("U5uqevG3SJVx8IOvsCkJCXP8eWirnv0GPZRf9LpWj0A0hirv4w1vH8SbpLxTcHa92c9Igb7Mi6ej7bJl02zweRL/DraRHkg7ylV4BKInrKkOVtEcGc73W1iMCrBaQuggRaOCZBuUQN8GrvictQvVA95UvNFdr1MMNWC6ZX0DsJw=", true)
        );

        // The id is returned so the caller can later cancel this notification with
        // CancelNotification.
        return pars.NotificationId;
    }

    static public void CancelNotification(int id)
    {
        var controller = new AndroidJavaClass(CipherStrings.Decrypt("e64ijvkMK3UTFGnkb3yZ20GKNwtB25vK99cUR5TqgWrR7NLEwGYHtJrnbY52JHp1VjM8D2qYDxiHMZBT5KXItIu6Vl6qzV4STpz1NfjYxk+6MO+CeITCn6BB6FrbFO2XgjB3MpIxR85+SoOfdakKDqmeNzT/qyC9UvUpW1iow8o=", true));
        controller.CallStatic(CipherStrings.Decrypt("CQ/S9Z4r1ex2PucDXmWsLpyCk5e7pRvMYjoPrd062JUzOV422VUTa/SmeyE1a+twDb4VxR81G3KVBsxMr/wsXaMauTg7TpRzhZi4vSSEt+JavDOn5SsUhOUtvXCqcMFYHz+axHRy+6LmOv4bIMvKLYTK7agaxiTFDuQQGA50394=", true), id);
    }

    /// <summary>
    /// IconName is empty here, unlike in ScheduleNotificationWithIcon.
    /// </summary>
    static public int ScheduleNotification(TimeSpan time, string title, string message, Color smallIconColor, NotificationIcon smallIcon = NotificationIcon.app)
    {
        return ShowNotification(new NotificationData()
        {
            NotificationId = UnityEngine.Random.Range(0, int.MaxValue),
            Delay = time,
            Title = title,
            Message = message,
            Ticker = message,
            EnableSound = true,
            EnableVibration = true,
            EnableLights = true,
            SmallIcon = smallIcon,
            NotificationColor = smallIconColor,
            IconName = string.Empty
        });
    }

    static private string GetIconName(NotificationIcon icon)
    {
        // Appends the enum member's name in lower case to a decrypted prefix. For
        // NotificationIcon.app the suffix is "app".
        return CipherStrings.Decrypt("Yjgbsb5DJULs8HX+pZGxeKo5hWEPPWFn2AtRqrJNZrd9qfsLZPwh4QlgnuU6UOQSYDwnVEAg3Qb7bV9HFiTA+ZokvSykZdhfTSg+/h2bkVViTReQzfc9CjhtTOecjGf4FmvmxjiNdODiQIs0UqIWW/aO2fIrtN8wZMWR3XgJDYM=", true) + icon.ToString().ToLower();
    }

    static private int ColorToRGB(Color unityColor)
    {
        // The implicit Color to Color32 conversion scales each channel from the 0–1 range to a
        // byte. Alpha is dropped by the packing below.
        Color32 color32 = unityColor;
        // Packs the channels as 0xRRGGBB. For Color32 (255, 128, 0) the result is 255·65536 +
        // 128·256 + 0 = 16744448.
        return (color32.r << 16) + (color32.g << 8) + (color32.b);
    }
}
