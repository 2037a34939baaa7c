/*
 * Formats and parses local date-times with one pattern that ends in a numeric UTC offset, and
 * converts Unix seconds to local time. It also builds a short time-zone abbreviation from the
 * device's current zone name by keeping the first letter of each word.
 */
using System;

namespace RetailMobileLib.Util
{
    public class DateTimeUtil
    {
        /// <summary>
        /// The escaped T and colons are written literally and zzz adds the signed offset, so output
        /// ends in something like +02:00; parsing expects exactly the same shape.
        /// </summary>
        public static string DateTimeFormat = "yyyy-MM-dd\\THH\\:mm\\:sszzz";

        public static DateTime UnixTimeStampToDateTime(long unixTimeStamp)
        {
            // Unix timestamp is seconds past epoch
            DateTime dateTime = new DateTime(1970, 1, 1, 0, 0, 0, 0);
            // The epoch value has unspecified kind, which ToLocalTime treats as UTC, so the result
            // is shifted into the device's zone.
            dateTime = dateTime.AddSeconds(unixTimeStamp).ToLocalTime();
            return dateTime;
        }

        public static string GetDateTime()
        {
            return DateTime.Now.ToString(DateTimeFormat);
        }

        public static DateTime ConvertFormattedDateString(string date)
        {
            return DateTime.ParseExact(date, DateTimeFormat, null);
        }

        public static string GetCurrentUsTimeZoneAbbreviation()
        {
            string timeZoneName = (TimeZone.CurrentTimeZone.IsDaylightSavingTime(DateTime.Now))
                                      ? TimeZone.CurrentTimeZone.DaylightName
                                      : TimeZone.CurrentTimeZone.StandardName;
            return GetUsTimeZoneAbbreviation(timeZoneName);
        }

        public static string GetUsTimeZoneAbbreviation(string timeZoneName)
        {
            string abbreviation = string.Empty;
            string[] words = timeZoneName.Split(' ');

            // Each word adds only its first letter, except a word starting with '(' which is kept
            // whole; for example, Pacific Standard Time gives PST.
            foreach (string word in words)
            {
                if (word[0] != '(')
                {
                    abbreviation = abbreviation + word[0];
                }
                else
                {
                    abbreviation = abbreviation + word;
                }
            }
            return abbreviation;
        }
    }
}
