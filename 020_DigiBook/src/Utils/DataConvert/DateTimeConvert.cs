using System;

namespace DigiBook.Utils.DataConvert
{
    public static class DateTimeConvert
    {
        /// <summary>
        /// 日期转为自 1970-01-01（本地时间）起的毫秒数，与 DigiUtil.ConvertDateTimeToInt 相同
        /// </summary>
        public static long GetLongDate(DateTime time)
        {
            DateTime startTime = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1, 0, 0, 0, 0));
            return (time.Ticks - startTime.Ticks) / 10000;
        }
    }
}
