using System;
using System.Collections.Generic;
using System.Reflection;

namespace VALNEVIK.Brivodex.Service.Proxy.TypedWire.Contract.Payroll.PayRun
{
    /// <summary>
    /// Runtime known types for the ProcessPayroll launch carrier: the primitive values it carries.
    /// </summary>
    public static class ProcessPayrollLaunchWireKnownTypes
    {
        /// <summary>
        /// Launch carrier holds only primitive values, so no dynamic wrappers or composite base
        /// types are needed.
        /// </summary>
        public static IEnumerable<Type> GetKnownTypes(ICustomAttributeProvider provider)
        {
            yield return typeof(int);
            yield return typeof(string);
            yield return typeof(bool);
        }
    }
}
