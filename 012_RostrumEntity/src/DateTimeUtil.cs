/*
 * Converts times to millisecond counts since the start of 1970.
 */
using System;

namespace Rostrum.Entity
{
    public static class DateTimeUtil
    {
        /// <summary>
        /// 获取当前时间戳
        /// </summary>
        /// <returns></returns>
        public static long GetCurrentTimestamp()
        {
            return TimeStamp(DateTime.UtcNow);
        }

        /// <summary>
        /// 获取当前时间的时间戳
        /// </summary>
        /// <param name="dateTime"></param>
        /// <returns></returns>
        public static long TimeStamp(this DateTime dateTime)
        {
            // The subtraction ignores DateTimeKind, so only a UTC input gives Unix time. For
            // example, one second after the epoch gives 1000.
            return Convert.ToInt64((dateTime - new DateTime(1970, 1, 1, 0, 0, 0, 0)).TotalMilliseconds);
        }
    }
}
