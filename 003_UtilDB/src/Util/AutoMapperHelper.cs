using System.Linq;

namespace Util
{
    public static class AutoMapperHelper
    {
        /// <summary>
        /// A new TDestination with every property that TSource has under the same name and an
        /// assignable type copied over; null gives null.
        /// </summary>
        public static TDestination AutoMap<TSource, TDestination>(TSource source) where TDestination : class, new()
        {
            if (source == null)
                return null;
            var result = new TDestination();
            foreach (var to in typeof(TDestination).GetProperties().Where(p => p.CanWrite))
            {
                var from = typeof(TSource).GetProperty(to.Name);
                if (from != null && from.CanRead && to.PropertyType.IsAssignableFrom(from.PropertyType))
                    to.SetValue(result, from.GetValue(source));
            }
            return result;
        }
    }
}
