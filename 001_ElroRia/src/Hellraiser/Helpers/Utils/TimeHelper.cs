/*
 * Static time helpers for Unix timestamps in seconds and milliseconds, local time, a log timestamp
 * format and a localized remaining-time text.
 */
using System;
using System.Collections;
using System.Globalization;
using ElroRia.Hellraiser.Helpers.Extensions;
using Core.Localization;
using UnityEngine;

namespace ElroRia.Hellraiser.Helpers.Utils
{
  public static class TimeHelper
    {
        public static int GetUnixNow()
        {
            return (int)DateTime.UtcNow.ToUnixUtcTimeSeconds(); 
        }

        public static DateTime GetClientNow()
        {
            return DateTime.Now;
        }

        public static string GetUnixNowMilliseconds()
        {
            return ((ulong) DateTime.UtcNow.ToUnixUtcTimeMilliseconds()).ToString(NumberFormatInfo.InvariantInfo);
        }

        public static string GetUtcNowForLogging()
        {
            return DateTime.UtcNow.ToString("yyyy.MM.dd-HH:mm:ss:ffff");
        }

        public static string GetLocalizedTimeRemaining(float remainingSeconds)
        {
            var hashtable = new Hashtable();
            
            float remainingTime = remainingSeconds;
            float minutes = 0;
            float hours = 0;
            float days = 0;

            // Splits the seconds into whole days, hours and minutes and drops the seconds.
            // Example: 93784 s gives 1563.07 minutes and 26.05 hours, then 3.07 minutes and 2.05
            // hours after the modulo, and 1.085 days; flooring gives 1 day, 2 hours and 3 minutes.
            minutes = remainingTime / 60; 
            hours = minutes / 60;
            minutes %= 60;
                
            days = hours / 24;
            hours %= 24;

            minutes = Mathf.Floor(minutes);
            hours = Mathf.Floor(hours);
            days = Mathf.Floor(days);

            hashtable["{DD}"] = days;
            hashtable["{HH}"] = hours;
            hashtable["{MM}"] = minutes;
            
            // A day or more uses the days text and anything less uses the hours text; both get the
            // {DD}, {HH} and {MM} values.
            if (days >= 1)
            {
                return Localize.Text("alliance_ranking_info_remaining_days", hashtable);
            }

            return Localize.Text("alliance_ranking_info_remaining_hours", hashtable);
        }
    }
}
