// Stand-in for the Unity local-notifications plugin (global LocalNotification class), written for this project from the game's calls, not the vendor's code.
using System.Collections.Generic;
using UnityEngine;

/// <summary>Keeps the scheduled notifications in a list; nothing is shown.</summary>
public static class LocalNotification
{
    public class Notification
    {
        public int Id;
        public long DelayMs;
        public long RepeatMs;
        public string Message;
    }

    public static readonly List<Notification> Scheduled = new List<Notification>();

    public static void SendNotification(int id, long delayMs, string title, string message, Color32 bgColor,
        bool sound, bool vibrate, bool lights, string bigIcon, string soundName, string channel)
    {
        Add(new Notification { Id = id, DelayMs = delayMs, Message = message });
    }

    public static void SendRepeatingNotification(int id, long delayMs, long repeatMs, string title, string message, Color32 bgColor,
        bool sound, bool vibrate, bool lights, string bigIcon, string soundName, string channel)
    {
        Add(new Notification { Id = id, DelayMs = delayMs, RepeatMs = repeatMs, Message = message });
    }

    public static void CancelNotification(int id)
    {
        Scheduled.RemoveAll(n => n.Id == id);
    }

    public static void ClearNotifications()
    {
        Scheduled.Clear();
    }

    private static void Add(Notification notification)
    {
        Scheduled.RemoveAll(n => n.Id == notification.Id);
        Scheduled.Add(notification);
    }
}
