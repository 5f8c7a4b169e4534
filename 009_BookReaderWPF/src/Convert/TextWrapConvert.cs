/*
 * Joins a multi-line string into one line, trimming trailing spaces from each line.
 */
using System;
using System.Windows.Data;

namespace BookReader.WPF.Convert
{
    public class TextWrapConvert : IValueConverter
    {
        /// <summary>
        /// 按行拆分文本，去除每行末尾空格后合并
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null || !(value is string))
                return value;

            // Splitting on each newline character separately yields empty entries between \r and
            // \n, which add nothing. Lines are concatenated with no separator, so "ab " followed
            // by "cd" becomes "abcd".
            var ors = value.ToString().Split(Environment.NewLine.ToCharArray());
            string result = "";
            for (int i = 0; i < ors.Length; i++)
            {
               result += ors[i].TrimEnd(' ');
            }
            return result;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return value;
        }
    }
}
