/*
 * Reformats string bindings. With no string parameter it trims every line and breaks long lines
 * into 70-character pieces. With the parameter "s" it only trims the whole text.
 */
using System;
using System.Windows.Data;

namespace BookReader.WPF.Convert
{
    public class TextTrimConvert : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Null and non-string values pass through untouched.
            if (value == null || !(value is string))
                return value;

            string result = value.ToString();
            if (!(parameter is string) || parameter == null)
            {
                string[] ors = result.ToString().Split(new string[] { Environment.NewLine }, StringSplitOptions.None);
                result = "";
                for (int i = 0; i < ors.Length; i++)
                {
                    string s = ors[i].Trim();
                    if (s.Length > 70)
                    {
                        int j = 70;
                        // Each pass appends one full 70-character slice. For a 150-character line,
                        // j goes to 70 and then 140, giving slices 0–69 and 70–139, and the loop
                        // stops at 210.
                        for (; j < s.Length; j = j + 70)
                        {
                            result = result + s.Substring(j - 70, 70) + Environment.NewLine;
                        }
                        // The final piece, here characters 140–149, is appended after the loop,
                        // running from j-70 to the end.
                        if (j - 70 < s.Length)
                        {
                            result = result + s.Substring(j - 70) + Environment.NewLine;
                        }
                    }
                    else
                    {
                        result = result + s + Environment.NewLine;
                    }
                }
                // Trim removes the trailing newline left by the last appended line.
                result = result.Trim();
            }
            else if (parameter?.ToString() == "s")
            {
                result = result.Trim();
            }
            else
            {
                string type = parameter.ToString();
                var ors = type.ToCharArray();
            }
            return result;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return value;
        }
    }
}
