/*
 * Turns scores into letter grades and sends daily analytics events about furnished rooms and the
 * current game event.
 */
using System;
using System.Collections.Generic;
using Windows.Decor;

public class Statistics
{
    /// <summary>
    /// Splits maxValue into five bands. With maxValue 100 and score 45, the bands step 20, 40, 60,
    /// so the index reaches 2 and the result is "C". A score at or above maxValue is "E".
    /// </summary>
    public static string GradeScore(int score, int maxValue)
    {
        if (score >= maxValue)
            return "E";

        int range = maxValue / 5;
        int minValue = range;
        int index = 0;

        while (score > minValue)
        {
            minValue += range;
            index++;
        }

        return Convert.ToChar(65 + Math.Min(index, 4)).ToString();
    }

    public static string GradeTaskProgress(int currentTask)
    {
        // Maps 0 to "A", 1 to "B", and so on, with no upper limit.
        return Convert.ToChar(65 + currentTask).ToString();
    }

    public static void SendDailyStatistics()
    {
        bool isFurnished = true;
        // The outer index is used as a RoomID and the inner index as a category. A room counts as
        // furnished only if every category has at least one bought item. A room with no categories
        // counts as furnished.
        for (int i = 0; i < SaveManager.playerData.decorItemBought.Count; i++)
        {
            isFurnished = true;
            for (int j = 0; j < SaveManager.playerData.decorItemBought[i].Count; j++)
            {
                if (Singleton<Core>.Instance.decorManager.GetBoughtDecorCount(j, (RoomID)i) <= 0)
                {
                    isFurnished = false;
                    break;
                }
            }

            if (isFurnished)
            {
                var parameters = new Dictionary<string, object>
                {
                    { "Room", ((RoomID)i).ToString() }
                };
                WrapperClass.LogEvent("Decor Owned All Category", parameters, true);
            }
        }

        if (WEvent.gameEvent != null)
        {
            WEvent.gameEvent.SendStatisticsReport();
        }
    }
}
