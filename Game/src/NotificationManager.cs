/*
 * Schedules the game's reminder notifications when the app is paused or quit, and cancels them
 * again when it launches or resumes so none fire during play. On pause or quit,
 * SendNotificationMessage books up to five local notifications: three hourly-bonus reminders (ids
 * 1–3), a repeating daily reminder (id 4) and a short-delay reminder (id 5). It books id 5 only if
 * the session began recently. Texts come from config lists in turn, using indices saved in
 * UserModel, which advance and are saved after each booking. CleanNotification cancels exactly ids
 * 1–5, so any new id must be added to its loop.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class NotificationManager : MonoBehaviour {
    private List<string> HourlyBonusMessageList = new List<string>() {
        "Credits full! \uE12F\uE12F Hurry to Slots Vegas Casino.\uE133",
        "\uE12F Hourly Free Credits is waiting for you! \uE12F Maybe another chance to be billionaire!",
        "\uE112 Hourly Bonus \uE112 is ready! Click here to collect! \uE231\uE231",
        "Your Hourly Bonus Await, You have the power to spin & win big! \uE110\uE133"
    };
    private List<string> DailyBonusMessageList = new List<string>() {
        "\uE110 Don’t miss your chance to WIN BIG right now! \uE110 Play with Daily Lucky Wheel!",
        "Now is your chance \uE110 to hit an EPIC WIN! Play with Daily Lucky Wheel \uE133",
    };
    private List<string> ComeBackMessageList = new List<string>() {
        "It's time to Collect your Free Bonus and spin to hit a HUUUGE WIN! \uE131\uE312",
        "Never say no to FREEBIES! \uE04A Claim now! \uE231",
        "Get powered up with Free Credits & become a slots winner! Click here \uE231\uE231",
        "\uE312\uE110 Find your luck HERE where anything can happen! \uE110\uE312 Free Bonus!",
        "\uE11D Why pass on Free Credits? Collect and SPIN! \uE11D" 
    };

    void Start () {
    }

    /// <summary>
    /// Only raises the flag on the user model and saves it; it books no notification itself.
    /// </summary>
    public static void RegisterNotification() {
        UserModel.Instance.IsShowRegisterNotification = true;
        UserModel.Instance.Save(false);
	}

    /// <summary>
    /// Builds today's date at the given hour with minutes and seconds at zero; an hour outside 0–23
    /// makes the DateTime constructor throw.
    /// </summary>
    public static void NotificationMessage(string message, int hour, bool isRepeatDay) {
        int year = DateTime.Now.Year;
        int month = DateTime.Now.Month;
        int day = DateTime.Now.Day;

        DateTime newDate = new DateTime(year, month, day, hour, 0, 0);
        NotificationMessage(message, newDate, isRepeatDay);
    }

    public static void NotificationMessage(string message, DateTime newDate, bool isRepeatDay) {
        if (newDate > DateTime.Now) {
        }
    }
	
    /// <summary>
    /// Clears reminders left from an earlier session and stamps the login time that decides whether
    /// the id 5 reminder is booked.
    /// </summary>
    void Awake() {
        CleanNotification();
        UserModel.Instance.LastLoginTimeSpan = DateTime.Now;
    }

    /// <summary>
    /// Quitting books reminders the same way a pause does.
    /// </summary>
    void OnApplicationQuit() {
        SendNotificationMessage();
    }

    /// <summary>
    /// Pausing books reminders; resuming cancels them and restarts the login clock for the next
    /// pause.
    /// </summary>
    void OnApplicationPause(bool paused) {
        if (paused) {
            SendNotificationMessage();
        }
        else {
            CleanNotification();
            UserModel.Instance.LastLoginTimeSpan = DateTime.Now;
        }
    }

    private void SendNotificationMessage() {
        // A missing hourly config returns here, so the daily and short-delay sections are skipped
        // too.
        if (ConfigSettingModel.Instance.HourlyPushConfigList == null) {
            return;
        }

        // hourly
        List<HourlyPushContent> hourlyContents = ConfigSettingModel.Instance.HourlyPushConfigList.HourlyPushContent;
        if (ClientBase.BonusHourlyEventData_N != null && hourlyContents != null && hourlyContents.Count > 0) {
            // Delays are in milliseconds, matching the constants below.
            long hourlyTimeLeft = (long)ClientBase.BonusHourlyEventData_N.TimeLeft.TotalMilliseconds;
            // 4 * 60 * 60 * 1000 = 14,400,000 ms, i.e. four hours.
            long timeAfter5h = 4 * 60 * 60 * 1000;
            // 43,200,000 ms, i.e. twelve hours.
            long timeAfter12h = 12 * 60 * 60 * 1000;

            // If the bonus is already collectable, id 1 is skipped, but ids 2 and 3 are still
            // booked.
            if (hourlyTimeLeft > 0) {
                // The modulo keeps the growing index in range, and each booking advances it so
                // consecutive reminders differ: with index 5 and 4 texts, the three bookings use
                // texts 1, 2 and 3, and the index ends at 8.
                int count = UserModel.Instance.LastShowPushHourlyIndex % hourlyContents.Count;
                LocalNotification.SendNotification(
                    1, 
                    hourlyTimeLeft,
                    "DOWN TOWN GRAND", 
                    hourlyContents[count].Text, 
                    new Color32(0xFF, 0x44, 0x44, 255), 
                    true,
                    true,
                    true,
                    string.Empty,
                    null,
                    "default"
                );

                // Saved right away so the next pause continues the rotation.
                UserModel.Instance.LastShowPushHourlyIndex++;
                UserModel.Instance.Save(false);
            }

            int count1 = UserModel.Instance.LastShowPushHourlyIndex % hourlyContents.Count;
            LocalNotification.SendNotification(
                2,
                timeAfter5h,
                "DOWN TOWN GRAND", 
                hourlyContents[count1].Text, 
                new Color32(0xFF, 0x44, 0x44, 255), 
                true,
                true,
                true,
                string.Empty,
                null,
                "default"
            );
            UserModel.Instance.LastShowPushHourlyIndex++;
            UserModel.Instance.Save(false);

            int count2 = UserModel.Instance.LastShowPushHourlyIndex % hourlyContents.Count;
            LocalNotification.SendNotification(
                3,
                timeAfter12h,
                "DOWN TOWN GRAND", 
                hourlyContents[count2].Text, 
                new Color32(0xFF, 0x44, 0x44, 255), 
                true,
                true,
                true,
                string.Empty,
                null,
                "default"
            );

            UserModel.Instance.LastShowPushHourlyIndex++;
            UserModel.Instance.Save(false);
        }

        // daily
        List<DailyPushContent> dailyContents = ConfigSettingModel.Instance.DailyPushConfigList.DailyPushContent;
        if (ClientBase.DailyBonusEventData_N != null && dailyContents != null && dailyContents.Count > 0) {
            int count = UserModel.Instance.LastShowPushDailyIndex % dailyContents.Count;
            // Constants of 24 hours (86,400,000 ms) and 12 hours (43,200,000 ms) for the repeating
            // daily reminder.
            long dailyIntervalTime = 24 * 60 * 60 * 1000;
            long dailyDefaultTime = 12 * 60 * 60 * 1000;

            LocalNotification.SendRepeatingNotification(
                4, 
                dailyIntervalTime,
                dailyDefaultTime,
                "DOWN TOWN GRAND", 
                dailyContents[count].Text, 
                new Color32(0xFF, 0x44, 0x44, 255), 
                true,
                true,
                true,
                string.Empty,
                null,
                "default"
            );
            UserModel.Instance.LastShowPushDailyIndex++;
            UserModel.Instance.Save(false);
        }

        // local push
        List<LocalPushContent> localContents = ConfigSettingModel.Instance.LocalPushConfigList.LocalPushContent;
        // Books id 5 only if the last launch or resume was under 10 minutes ago: a launch at 9:00
        // and a pause at 9:08 books it, but a pause at 9:15 does not.
        if (DateTime.Now - UserModel.Instance.LastLoginTimeSpan < TimeSpan.FromMinutes(10) && localContents != null && localContents.Count > 0) {
            int count = UserModel.Instance.LastShowPushLocalIndex % localContents.Count;
            // 5 * 60 * 1000 = 300,000 ms, i.e. five minutes.
            long timeAfter5h = 5 * 60 * 1000;

            LocalNotification.SendNotification(
                5, 
                timeAfter5h,
                "DOWN TOWN GRAND", 
                localContents[count].Text, 
                new Color32(0xFF, 0x44, 0x44, 255), 
                true,
                true,
                true,
                string.Empty,
                null,
                "default"
            );
            
            UserModel.Instance.LastShowPushLocalIndex++;
            UserModel.Instance.Save(false);
        }
    }

    /// <summary>
    /// Moves times out of the night window but keeps the minutes: 3:30 becomes 8:30 the same day,
    /// and 23:15 gains 32 − 23 = 9 hours to become 8:15 the next day.
    /// </summary>
    private DateTime getSendTime(DateTime sendTime) {
        DateTime result = sendTime;
        if (sendTime.Hour < 8) {
            result = sendTime.AddHours(8 - sendTime.Hour);
        }
        else if (sendTime.Hour >= 23) {
            result = sendTime.AddHours(32 - sendTime.Hour);
        }
        return result;
    }

    private void CleanNotification() {
        LocalNotification.ClearNotifications();
        // i + 1 runs through ids 1 to 5, the ids SendNotificationMessage uses.
        for (int i = 0; i < 5; i++) {
            LocalNotification.CancelNotification(i + 1);
        }
    }
}
