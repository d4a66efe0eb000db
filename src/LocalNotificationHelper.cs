/*
 * Static local-notification API whose methods all have empty bodies, so every call returns without
 * doing anything; the two public fields hold the seconds in a day and a count cap of 50.
 */
using UnityEngine;

public class LocalNotificationHelper
{
    public static int ONE_DAY_TOTAL_SECONDS = 86400;
    public static int MaxNotificationCount = 50;

    public static void ShowNotificationDelay(string titile, string content, int delay)
    {
    }

    public static void ShowNotifictionInDaySpecialTime(string titile, string content, System.DateTime time)
    {
    }

    public static void ShowNotificationRepeated(string titile, string content, int firstHour, int firstMinite, int firstSeconds, int intervalSeconds)
    {
    }

    public static void SetNotificationOpenTips()
    {
    }

    public static void ClearNotification()
    {
    }

    public static void CancleAllNotification()
    {
    }

    public static void CancelSetNotification(int id)
    {
    }
}
