using Newtonsoft.Json.Linq;

namespace Rostrum.Util
{
    public class ReflectionHelper<T> where T : new()
    {
        /// <summary>
        /// New T with every readable property of source copied onto the writable T property of the
        /// same name: assigned as is when the types fit, else converted through JSON (lists of
        /// another entity type); other properties keep their defaults.
        /// </summary>
        public static T CloneItem(object source)
        {
            T target = new T();
            if (source == null) return target;
            foreach (var from in source.GetType().GetProperties())
            {
                var to = typeof(T).GetProperty(from.Name);
                if (to == null || !to.CanWrite || !from.CanRead || from.GetIndexParameters().Length > 0)
                    continue;
                object value = from.GetValue(source);
                if (value != null && !to.PropertyType.IsInstanceOfType(value))
                    value = JToken.FromObject(value).ToObject(to.PropertyType);
                to.SetValue(target, value);
            }
            return target;
        }
    }
}
