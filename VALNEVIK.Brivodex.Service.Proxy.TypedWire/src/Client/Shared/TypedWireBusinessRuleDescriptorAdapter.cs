/*
 * Converts business rule descriptors to a wire form and back, where the executed object type
 * travels as one string RuleParameter rather than as a Type. ToWire builds a wire object with
 * ObjectType and Parameters skipped. It then sets Parameters to the source's entries minus any old
 * type-name entry, plus a fresh entry holding an assembly-qualified name. FromWire removes that
 * entry, resolves its string back to a Type and sets ObjectType and the remaining Parameters. The
 * collection overloads skip null descriptors and map each one through the single-item method.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VALNEVIK.Brivodex.API.Core;
using VALNEVIK.Brivodex.API.Core.Validation;

namespace VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Shared
{
    /// <summary>
    /// Converts between a business rule descriptor and its wire-facing
    /// <see cref="IBusinessRuleDescriptor"/> form. The conversion is mechanical except for the
    /// executed object type, which is carried as an opaque string <see cref="RuleParameter"/>
    /// and rebuilt explicitly on the way back.
    /// </summary>
    public static class TypedWireBusinessRuleDescriptorAdapter
    {
        // The wire descriptor itself carries no executed type: it is only a RuleParameter entry.
        internal const string ObjectTypeNameParameter = "TypedWire.ObjectTypeName";

        /// <summary>
        /// Properties the generic copy must leave alone, because ToWire and FromWire set both by
        /// hand afterwards through TypedWireReadonlyLeafSetter.
        /// </summary>
        private static readonly HashSet<string> Excluded = new HashSet<string>(StringComparer.Ordinal)
        {
            nameof(IBusinessRuleDescriptor.ObjectType),
            nameof(IBusinessRuleDescriptor.Parameters)
        };

        public static IBusinessRuleDescriptor ToWire(IBusinessRuleDescriptor source)
        {
            if (source == null)
            {
                throw new ArgumentNullException(nameof(source));
            }

            var wire = TypedWirePropertyCopier.CreateWire<IBusinessRuleDescriptor>(source, Excluded);
            var parameters = new List<RuleParameter>();
            if (source.Parameters != null)
            {
                // An incoming type-name entry is dropped here, so the wire holds at most one, the
                // one built below, even for a descriptor that already went through ToWire.
                parameters.AddRange(source.Parameters.Where(p => !string.Equals(
                    p.Name,
                    ObjectTypeNameParameter,
                    StringComparison.Ordinal)));
            }

            // A null ObjectType gives a null name, so no entry is added and FromWire later leaves
            // ObjectType null.
            var typeName = GetSerializableTypeName(source.ObjectType);
            if (!string.IsNullOrEmpty(typeName))
            {
                parameters.Add(new RuleParameter
                {
                    Name = ObjectTypeNameParameter,
                    Type = "System.String",
                    Value = typeName
                });
            }

            // Parameters is always set, to an empty array when the source had none.
            TypedWireReadonlyLeafSetter.Set(wire, nameof(IBusinessRuleDescriptor.Parameters), parameters.ToArray());

            return wire;
        }

        public static IBusinessRuleDescriptor FromWire(IBusinessRuleDescriptor wire)
        {
            if (wire == null)
            {
                throw new ArgumentNullException(nameof(wire));
            }

            var source = TypedWirePropertyCopier.CreateWire<IBusinessRuleDescriptor>(wire, Excluded);
            Type objectType = null;
            var parameters = new List<RuleParameter>();

            if (wire.Parameters != null)
            {
                // Every entry other than the type name is kept in order; if several type-name
                // entries arrive, each is resolved and the last one wins.
                foreach (var parameter in wire.Parameters)
                {
                    if (string.Equals(parameter.Name, ObjectTypeNameParameter, StringComparison.Ordinal))
                    {
                        objectType = ResolveType(parameter.Value);
                    }
                    else
                    {
                        parameters.Add(parameter);
                    }
                }
            }

            // Set even when no entry was found or resolution failed, in which case ObjectType is
            // null.
            TypedWireReadonlyLeafSetter.Set(source, nameof(IBusinessRuleDescriptor.ObjectType), objectType);
            TypedWireReadonlyLeafSetter.Set(source, nameof(IBusinessRuleDescriptor.Parameters), parameters.ToArray());

            return source;
        }

        public static IEnumerable<IBusinessRuleDescriptor> ToWire(IEnumerable<IBusinessRuleDescriptor> rules)
        {
            // Null input returns null; ToArray runs the mapping once here rather than on each
            // enumeration of the result.
            return rules?.Where(r => r != null).Select(ToWire).ToArray();
        }

        public static IEnumerable<IBusinessRuleDescriptor> FromWire(this IEnumerable<IBusinessRuleDescriptor> rules)
        {
            return rules?.Where(r => r != null).Select(FromWire).ToArray();
        }

        private static string GetSerializableTypeName(Type objectType)
        {
            if (objectType == null)
            {
                return null;
            }

            if (objectType.IsInterface)
            {
                return objectType.AssemblyQualifiedName;
            }

            // A concrete type is sent as its first interface in the VALNEVIK.Brivodex.API
            // namespaces, so the receiver needs only the API contract. If there is no such
            // interface, the concrete type name is used.
            var business = objectType.GetInterfaces().FirstOrDefault(i =>
                i.Namespace != null && i.Namespace.StartsWith("VALNEVIK.Brivodex.API", StringComparison.Ordinal));

            // Example: a class whose only interface is System.IDisposable has no match, so its own
            // assembly-qualified name goes on the wire.
            return (business ?? objectType).AssemblyQualifiedName;
        }

        /// <summary>
        /// Tries the full assembly-qualified name first, then searches every assembly already
        /// loaded in the current AppDomain by namespace-qualified name and returns the first hit,
        /// or null.
        /// </summary>
        private static Type ResolveType(string assemblyQualifiedName)
        {
            if (string.IsNullOrEmpty(assemblyQualifiedName))
            {
                return null;
            }

            var direct = Type.GetType(assemblyQualifiedName, throwOnError: false);
            if (direct != null)
            {
                return direct;
            }

            // Example: "Ns.IRule, Rules.Api" becomes "Ns.IRule", so the fallback ignores which
            // assembly was named.
            var typeName = assemblyQualifiedName.Split(',')[0].Trim();
            return AppDomain.CurrentDomain.GetAssemblies()
                .Select(a => a.GetType(typeName, throwOnError: false))
                .FirstOrDefault(t => t != null);
        }
    }
}
