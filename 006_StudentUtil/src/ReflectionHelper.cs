using System.Reflection;

namespace Student.Util
{
    /// <summary>
    /// Copies the public properties that share a name and a type from one object into a new T
    /// (the student account into the SDK account).
    /// </summary>
    public class ReflectionHelper<T> where T : new()
    {
        public static T CloneItem(object source)
        {
            T target = new T();
            if (source == null)
                return target;
            foreach (PropertyInfo sp in source.GetType().GetProperties())
            {
                PropertyInfo tp = typeof(T).GetProperty(sp.Name);
                if (tp != null && sp.CanRead && sp.GetIndexParameters().Length == 0 && tp.CanWrite && tp.GetIndexParameters().Length == 0
                    && tp.PropertyType.IsAssignableFrom(sp.PropertyType))
                {
                    tp.SetValue(target, sp.GetValue(source));
                }
            }
            return target;
        }
    }
}
