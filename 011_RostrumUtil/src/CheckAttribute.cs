using System;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;

namespace Rostrum.Util
{
    /// <summary>
    /// Input rules of a view-model property, read by CheckAttributeMethod.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class CheckAttribute : Attribute
    {
        public string DisplayName { get; set; }
        public bool CheckEmpty { get; set; }
        public bool CheckRegex { get; set; }
        public string RegexStr { get; set; }
        public bool CheckMinLength { get; set; }
        public int MinLength { get; set; }
        /// <summary>
        /// The value must differ from its type's default (the property's initial value).
        /// </summary>
        public bool CheckInitialValue { get; set; }
        public bool CheckIsChecked { get; set; }
    }

    public static class CheckAttributeMethod<T>
    {
        /// <summary>
        /// Messages of every failing [Check] property of obj, in declaration order; "" when all pass.
        /// </summary>
        public static string GetErrorMessage(T obj)
        {
            return string.Concat(typeof(T).GetProperties().Select(p => GetSignalPropertity(p, obj)));
        }

        /// <summary>
        /// Message of the first failing rule of one property: "\r\n" + DisplayName + " " for an empty,
        /// too short or non-matching value (the whole value must match RegexStr), "\r\n请勾选 " +
        /// DisplayName + " " for an unticked box, the weak-password notice for an initial value; ""
        /// when it passes or has no [Check].
        /// </summary>
        public static string GetSignalPropertity(PropertyInfo property, T obj)
        {
            CheckAttribute check = property?.GetCustomAttribute<CheckAttribute>();
            if (check == null) return "";
            object value = property.GetValue(obj);
            string text = value?.ToString() ?? "";
            if (check.CheckIsChecked && !(value is bool b && b))
                return "\r\n请勾选 " + check.DisplayName + " ";
            if ((check.CheckEmpty && text.Length == 0)
                || (check.CheckMinLength && text.Length < check.MinLength)
                || (check.CheckRegex && !Regex.IsMatch(text, "^(?:" + check.RegexStr + ")$")))
                return "\r\n" + check.DisplayName + " ";
            if (check.CheckInitialValue && Equals(value, property.PropertyType.IsValueType ? Activator.CreateInstance(property.PropertyType) : null))
                return "\r\n弱密码已更改，请联系校管理员或客服";
            return "";
        }
    }
}
