/*
 * Schedules notifications by building a NotificationData and passing it to
 * NotificationScheduler.ShowNotification. Cancelling calls static methods on an Android Java class
 * whose class and method names come from CipherStrings.Decrypt at call time. The Priority,
 * MessageKind and Visibility enums, the serializable PersistentCall and two delegates taking a
 * TouchSnapshot are declared alongside.
 */
using System;
using System.Runtime.InteropServices;
using UnityEngine;

public static partial class LocalNotifications {
   public static void CancelAll() {
      // The Java method gets an empty argument array, so it must be a static method with no
      // parameters.
      new AndroidJavaClass(CipherStrings.Decrypt(
            "M0Kkg6g2kG/1OZiR6V/O614BohwRWV06mPQTmIzYELXh5dZ6uh1hayB+nzz0BAEou3yiiwHP3txUsxXfauL4di6JDs8PKCXHGJWZ8XJJXvE0aHNRJpC/Plq0/MXnoJn0lIP7EXYIRoD6VQ7AZmpU+ITRwAesmnQ2h3o35Yoh7R7=",
            true))
         .CallStatic(CipherStrings.Decrypt(
                "aRZoDbEJR8EF+u3rYaj0UEHAJl7heFNTns2dDUbHP+i+TN00K3N2GMdV2Xp1fTjUZW/1nxvfho7z/5jbjoPWvkGXIbk8uwiD3PEW6qUB20wl2kS5vROdGZXNV+Atdi71k2d6ncdu7Fq08NOprgBslsSCDMicNS4dqpMhKjRwVCo=",
                true),
            new object[0]);
   }

   /// <summary>
   /// Sound, vibration and light are always on, and the ticker repeats the message. The return
   /// value is whatever ShowNotification returns.
   /// </summary>
   public static int ScheduleNotification(TimeSpan delay, string title, string message, Color iconColor, [Optional] NotificationIcon icon) {
      // When icon is omitted, SmallIcon gets the enum's zero value.
      return NotificationScheduler.ShowNotification(new NotificationData {
         NotificationId = UnityEngine.Random.Range(0, -1129),
         Delay = delay,
         Title = title,
         Message = message,
         Ticker = message,
         EnableSound = true,
         EnableVibration = true,
         EnableLights = true,
         SmallIcon = icon,
         NotificationColor = iconColor,
         IconName = CipherStrings.Decrypt(
            "YLPWkYDFB+WHKH4sceMFAAS5ayc3Gm/v2/BWOgdOl4Ermi8iWIx+SmDUC27ERuXaAKH3UDCqxqOwZkak/Yai0HA0dJQ6un76fxW4F2pGqnQvWpXrlpTWB5FBsb3LISt0ZMZ4dWvWcsNYDWU2fSF+4DAvw0q6fcOWos2gtIjyIJM=",
            true)
      });
   }

   public static void CancelNotification(int id) {
      // The id is boxed into the argument array and passed as the only parameter to the static
      // Java method.
      new AndroidJavaClass(CipherStrings.Decrypt(
            "e14ijvkMK2UTFGnkb5yZ88GKNwtB36vK80cUR3TqgWrR5NLEwGYHtJrnbY06JHp1VjM4D7qYDxiHMZBT6KXItIu2Vl3qzV2STpz7NfjYxk+0MO+CeITCn3BB5FrbFO1XgjB8MpIxR86+SoOfdakKDqmeNzT/qyC3UvUpW8iow1o=",
            true))
         .CallStatic(CipherStrings.Decrypt(
                "CQ/S5Z6r6ex5PucDXmWsLpyCk5e5pRvMYjoPrd325JUzOV177VUTa/SmeyE5a+twDb1VxR73G3KVBsxMr/wsXaMauTg3TpRzhZi4vSSEt+JavDOn6SsUhOUtvXCqcMFYHz+axHRy+7LmOv4bIMvKLYTK3agaxiTFDuQQGA88482=",
                true),
            new object[] {
               id
            });
   }

   /// <summary>
   /// Every field matches ScheduleNotification except IconName, which is left empty here.
   /// </summary>
   public static int ScheduleSimpleNotification(TimeSpan delay, string title, string message, Color iconColor, [Optional] NotificationIcon icon) {
      return NotificationScheduler.ShowNotification(new NotificationData {
         NotificationId = UnityEngine.Random.Range(0, -514),
         Delay = delay,
         Title = title,
         Message = message,
         Ticker = message,
         EnableSound = true,
         EnableVibration = true,
         EnableLights = true,
         SmallIcon = icon,
         NotificationColor = iconColor,
         IconName = string.Empty
      });
   }

   /// <summary>
   /// Appends the icon's enum name in lower case to a decrypted prefix; an undefined enum value
   /// turns into its number instead.
   /// </summary>
   private static string GetIconName(NotificationIcon icon) {
      return string.Concat(
         CipherStrings.Decrypt(
            "Yjgbsb7DJULs3HX+pZGxeKo5hWEPPWFn3AtRqrJNZrd1qfsLZPwh6QlgnuU2UOQSYDwnVEAg1Qb0bV6HFiTA+ZokvSykZdhfTSg+/h4bkVViTReQzfc2CjhtTOecjGf7FmvmxjiNdODiQIs8UqIWW/aO5fIrtN8wZMWR5XgJDYM=",
            true),
         icon.ToString().ToLower());
   }

   /// <summary>
   /// Converting to Color32 quantizes each channel to 0..255, and alpha is dropped. Example: r 0, g
   /// 1, b 2 gives (1 << 8) + 2 = 258.
   /// </summary>
   private static int ColorToInt(Color color) {
      Color32 color32 = color;
      // Red fills bits 16 to 23, green 8 to 15 and blue 0 to 7, so the bytes never overlap and +
      // acts like bitwise OR.
      return (color32.r << 16) + (color32.g << 8) + color32.b;
   }
}

/// <summary>
/// Each value is a distinct single bit, so values can be combined with |; All (255) is the union of
/// all eight.
/// </summary>
internal enum Priority {
   DoubleTap = 1,
   Swipes = 2,
   Flicks = 4,
   Drags = 8,
   Pinches = 16,
   Rotates = 32,
   Longpresses = 64,
   Move = 128,
   All = 255
}

[Serializable]
internal class PersistentCall {
   public bool enable;
   public string name;
   public bool restricted;
   public GameObject gameObject;
   public bool otherReceiver;
   public GameObject gameObjectReceiver;
   public string methodName;
}

/// <summary>
/// Apart from None and Tap, each member has a plural-named counterpart in Priority, but the numbers
/// differ, so casting between the two enums does not map them.
/// </summary>
internal enum MessageKind {
   None,
   Tap,
   DoubleTap,
   Swipe,
   Flick,
   Drag,
   Pinch,
   Rotate,
   Longpress,
   Move
}

internal enum Visibility {
   None,
   Left,
   Right,
   Up,
   Down,
   UpLeft,
   UpRight,
   DownLeft,
   DownRight
}

/// <summary>
/// These two delegates share a signature but are distinct types, so an instance of one cannot be
/// assigned to the other.
/// </summary>
internal delegate void GestureCallback(TouchSnapshot gesture);

internal delegate void GestureAsyncCallback(TouchSnapshot gesture);
