/*
 * Schedules four "come back" local notifications when the app is paused and cancels all pending
 * ones when it resumes. The title, des and time arrays are parallel: entry i of each forms one
 * notification.
 */
using UnityEngine;
using System;

[Obfuscator.Attribute.DoNotObfuscateMethodBody]
[Obfuscator.Attribute.DoNotObfuscateClass]
public class Notification : MonoBehaviour {
    private string[] title = new string[]{
        "Hi. How are you today? ",
        "Gorgeous. Where are you?",
        "Hey, It's been a long time",
        "Hey, Come Back!"
    };
    private string[] des = new string[]{
        "The cats miss you and we miss you, too",
        "The cats miss you and we miss you, too",
        "We miss the time we play together, hooman.",
        "We miss the time we play together, hooman."
    };
    /// <summary>
    /// These are delays in days, matched by index to title and des.
    /// </summary>
    private int[] time = new int[]{
        1,3,7,14
    };
    public void InitializeNotifications(){
    }
    
    public void ScheduleCustom(){
        // Multiplying by 86400 seconds per day turns days into seconds. For example, time[2] = 7
        // gives 604800 seconds, which is one week.
        NotificationScheduler.ScheduleNotification(TimeSpan.FromSeconds(86400 * time[0]), title[0], des[0], Color.white, NotificationIcon.Message);

        NotificationScheduler.ScheduleNotification(TimeSpan.FromSeconds(86400 * time[1]), title[1], des[1], Color.white, NotificationIcon.Message);

        NotificationScheduler.ScheduleNotification(TimeSpan.FromSeconds(86400 * time[2]), title[2], des[2], Color.white, NotificationIcon.Message);

        NotificationScheduler.ScheduleNotification(TimeSpan.FromSeconds(86400 * time[3]), title[3], des[3], Color.white, NotificationIcon.Message);
    }
    
    /// <summary>
    /// Pausing schedules all four reminders. Resuming clears them, so they only fire if the player
    /// stays away.
    /// </summary>
    void OnApplicationPause(bool pause){
        if(pause){
            ScheduleCustom();
        }else{
            CancelAllNotification();
        }
    }
    private void CancelAllNotification(){
        NotificationScheduler.CancelAll();
    }
    void Awake(){
        InitializeNotifications();
    }
}
