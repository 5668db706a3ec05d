/*
 * Turns a wire lookup key into an instance of the lookup interface registered for its SetType,
 * using TypedWireLookupSetTypes to find the interface and TypedWirePropertyCopier to build the
 * object.
 */
using System;
using System.Linq;
using System.Reflection;
using VALNEVIK.Brivodex.API.Enums;
using VALNEVIK.Brivodex.Presentation.API.PresentationEntities;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Contract.Shared;

namespace VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Shared.Adapters
{
    /// <summary>
    /// Converts Typed Wire lookup DTOs to the concrete lookup interface type mapped for their SetType.
    /// </summary>
    public static class TypedWireLookupContractAdapter
    {
        public static ILookupKey FromWire(SetType setType, ILookupKey wire)
        {
            if (wire == null)
            {
                return null;
            }

            Type lookupInterface;
            // An unmapped SetType throws InvalidOperationException instead of passing the wire
            // object through.
            if (!TypedWireLookupSetTypes.TryGetLookupInterface(setType, out lookupInterface))
            {
                throw new InvalidOperationException(
                    "TypedWire LookupData has no concrete interface map for SetType." + setType);
            }

            return (ILookupKey)CreateLocal(lookupInterface, wire);
        }

        private static object CreateLocal(Type lookupInterface, object source)
        {
            // The copier's generic CreateLocal is found by reflection on every call: the
            // two-parameter overload whose first parameter is its own type argument. It is closed
            // over the interface and invoked statically with the source and null. Single throws if
            // zero or several methods match, and the cast in FromWire fails if the result does not
            // implement ILookupKey.
            return typeof(TypedWirePropertyCopier)
                .GetMethods()
                .Single(m =>
                    m.Name == "CreateLocal" &&
                    m.IsGenericMethodDefinition &&
                    m.GetParameters().Length == 2 &&
                    m.GetParameters()[0].ParameterType == m.GetGenericArguments()[0])
                .MakeGenericMethod(lookupInterface)
                .Invoke(null, new[] { source, null });
        }
    }
}
