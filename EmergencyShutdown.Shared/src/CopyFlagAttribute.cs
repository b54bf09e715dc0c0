using System;
using System.Linq;

namespace EmergencyShutdown.Shared
{
    /// <summary>
    /// Marks a live-state property whose value is carried over by <see cref="PropertyCopier{T, TAttribute}"/>.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class CopyFlagAttribute : Attribute
    {
    }

    public static class PropertyCopier<T, TAttribute> where TAttribute : Attribute
    {
        public static void CopyFlaggedProperties(T source, T target)
        {
            if (source == null || target == null)
            {
                return;
            }

            foreach (var property in typeof(T).GetProperties().Where(p => p.CanRead && p.CanWrite && p.IsDefined(typeof(TAttribute), true)))
            {
                property.SetValue(target, property.GetValue(source));
            }
        }
    }
}
