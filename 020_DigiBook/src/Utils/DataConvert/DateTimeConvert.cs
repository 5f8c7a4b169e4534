using System;

namespace DigiBook.Utils.DataConvert
{
    public static class DateTimeConvert
    {
        /// <summary>
        /// 日期转为自 1970-01-01（本地时间）起的毫秒数（DigiUtil.ConvertDateTimeToInt）
        /// </summary>
        public static long GetLongDate(DateTime time)
        {
            return DigiBook.Bussiness.DigiUtil.ConvertDateTimeToInt(time);
        }
    }
}
