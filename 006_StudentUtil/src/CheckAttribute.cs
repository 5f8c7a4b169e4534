using System;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;

namespace Student.Util
{
    /// <summary>
    /// Field rules read by CheckAttributeMethod (used as [Util.Check(...)] on the login form).
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class CheckAttribute : Attribute
    {
        public string DisplayName { get; set; }
        public bool CheckEmpty { get; set; }
        public bool CheckMinLength { get; set; }
        public int MinLength { get; set; }
        public bool CheckRegex { get; set; }
        public string RegexStr { get; set; }
        /// <summary>
        /// The value must not be the initial (weak) password every account is given.
        /// </summary>
        public bool CheckInitialValue { get; set; }
        public bool CheckIsChecked { get; set; }
    }

    /// <summary>
    /// Messages of the Check rules: "\r\n" + DisplayName + " " for an empty, too short or non-matching value (the whole
    /// value must match RegexStr), "\r\n请勾选 " + DisplayName + " " for an unticked box, the weak-password notice for
    /// the initial password; "" when it passes. Each failing field gives one such line;
    /// the callers compare some of them literally ("\r\n请勾选 用户协议 & 隐私政策 ", "\r\n弱密码已更改，请联系校管理员或客服").
    /// </summary>
    public class CheckAttributeMethod<T>
    {
        public const string InitialValue = "123456";

        public static string GetErrorMessage(T obj)
        {
            StringBuilder sb = new StringBuilder();
            foreach (PropertyInfo p in typeof(T).GetProperties())
            {
                sb.Append(GetSignalPropertity(p, obj));
            }
            return sb.ToString();
        }

        public static string GetSignalPropertity(PropertyInfo p, T obj)
        {
            CheckAttribute check = p?.GetCustomAttribute<CheckAttribute>();
            if (check == null)
                return "";
            object value = p.GetValue(obj);
            if (check.CheckIsChecked)
                return value is bool b && b ? "" : "\r\n请勾选 " + check.DisplayName + " ";
            string text = value?.ToString() ?? "";
            if ((check.CheckEmpty && text.Length == 0)
                || (check.CheckMinLength && text.Length < check.MinLength)
                || (check.CheckRegex && !Regex.IsMatch(text, "^(?:" + check.RegexStr + ")$")))
                return "\r\n" + check.DisplayName + " ";
            if (check.CheckInitialValue && text == InitialValue)
                return "\r\n弱密码已更改，请联系校管理员或客服";
            return "";
        }
    }
}
