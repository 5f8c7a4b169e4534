/*
 * Turns a DateTime into whole milliseconds since the Unix epoch; GetCurrentTimestamp applies it to
 * the current UTC time.
 */
using System;

namespace Student.Entity
{
    public static class DateTimeUtil
    {

        public static long GetCurrentTimestamp()
        {
            long ltimestart = (long)DateTime.UtcNow.TimeStamp();
            return ltimestart;
        }
        public static Int64 TimeStamp(this DateTime dateTime)
        {
            // Subtract ignores Kind, so a local-time argument gives a result shifted by the local
            // offset.
            TimeSpan toNow = dateTime.Subtract(new DateTime(1970, 1, 1));//计算时间差
            return Convert.ToInt64(toNow.TotalMilliseconds);
        }
    }
}
