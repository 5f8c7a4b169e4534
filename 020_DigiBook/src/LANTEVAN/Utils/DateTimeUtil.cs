/*
 * Turns DateTime values into milliseconds since the Unix epoch.
 */
using System;

namespace DigiBook.LANTEVAN.Utils
{
    static class DateTimeUtil
    {
        /// <summary>
        /// 当前时间戳（毫秒）
        /// </summary>
        public static long GetCurrentTimestamp()
        {
            return TimeStamp(DateTime.UtcNow);
        }

        /// <summary>
        /// 时间转换为时间戳（毫秒）
        /// </summary>
        public static long TimeStamp(this DateTime dateTime)
        {
            // The subtraction ignores DateTime kind, so only UTC input gives a true Unix time; one
            // second past the epoch gives 1000.
            return Convert.ToInt64((dateTime - new DateTime(1970, 1, 1, 0, 0, 0, 0)).TotalMilliseconds);
        }
    }
}
