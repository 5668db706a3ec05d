/*
 * Writes one named member on an object by reflection, for members the public interface does not
 * let callers set. It tries any writable instance property of that name, public or not, and then
 * the first instance field whose DataMember attribute carries that Name. If neither exists, it
 * does nothing and raises no error.
 */
using System;
using System.Linq;
using System.Reflection;
using VALNEVIK.Brivodex.API.Entities;

namespace VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Shared
{
    public static class TypedWireReadonlyLeafSetter
    {
        public static void Set(object target, string propertyName, object value)
        {
            // A null target or an empty name is ignored rather than rejected, unlike the argument
            // checks in the copier.
            if (target == null || string.IsNullOrEmpty(propertyName))
                return;

            PropertyInfo property = target.GetType().GetProperty(
                propertyName,
                BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
            if (property != null && property.CanWrite)
            {
                property.SetValue(target, value, null);
                return;
            }

            foreach (FieldInfo field in target.GetType().GetFields(
                         BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance))
            {
                var dataMember = field
                    .GetCustomAttributes(typeof(System.Runtime.Serialization.DataMemberAttribute), false)
                    .OfType<System.Runtime.Serialization.DataMemberAttribute>()
                    .FirstOrDefault();

                if (dataMember != null && string.Equals(dataMember.Name, propertyName, StringComparison.Ordinal))
                {
                    field.SetValue(target, value);
                    return;
                }
            }
        }
    }
}
