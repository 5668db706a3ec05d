// Stand-in helper of the payroll stand-in server: reads and writes members of the wire objects
// (ARLive dynamic types), whose interfaces leave some members read-only.
using System.Reflection;

namespace PayrollTypedWireServer
{
    public static class Wire
    {
        public static void Set(object target, string property, object value)
        {
            target.GetType().GetProperty(property, BindingFlags.Public | BindingFlags.Instance).SetValue(target, value, null);
        }

        public static object Get(object target, string property)
        {
            return target.GetType().GetProperty(property, BindingFlags.Public | BindingFlags.Instance).GetValue(target, null);
        }
    }
}
