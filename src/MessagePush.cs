/*
 * Unity component with static entry points for scheduling a notification message, which also plays
 * a configured sound whenever the app resumes from pause.
 */
using UnityEngine;
using System;

public class MessagePush : MonoBehaviour
{
    public static void NotificationMessage(string message,bool isRepeatDay, int hour, int min = 0, int sec = 0)
    {
        // Builds a time on today's date; an hour outside 0–23 or minutes/seconds outside 0–59 make
        // the DateTime constructor throw.
        DateTime newDate = new DateTime(DateTime.Now.Year,DateTime.Now.Month,DateTime.Now.Day,hour, min, sec);        
        NotificationMessage(message, newDate, isRepeatDay); 
    }

    public static void NotificationMessage(string message, DateTime newDate, bool isRepeatDay)
    {
    }

    void Awake()
    {
    }

    void OnApplicationPause(bool paused)
    {       
        // Unity passes false when the app returns to the foreground.
        if (!paused)
        {
            Singleton<AudioManager>.GetInstance().PlayAudio(ConfigManager.GetConfig().sound(10002).name, AudioManager.s_MaxAudioTime);
        }
    }

    private void CleanNotification()
    {
    }
}
