/*
 * Copies property values between two objects that share an interface, mostly to fill new instances
 * made through ARLiveDynamicType. CreateWire and CreateLocal create the instance, run the
 * readable-property copy and then copy Id. The readable copy skips collection values and tries, in
 * turn, a public setter on the target's runtime type, a DataMember-named field, and then the
 * interface setter. The writable copy assigns every read-write interface property directly. Member
 * names are matched exactly, with ordinal comparison, against runtime types.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using VALNEVIK.Brivodex.API.Entities;
using VALNEVIK.Brivodex.Utilities;

namespace VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Shared
{
    public static class TypedWirePropertyCopier
    {
        /// <summary>
        /// Builds a new instance through NewOrderedInstance, copies readable non-collection
        /// properties except the excluded names, then copies Id. Collections on the result stay as
        /// the new instance created them.
        /// </summary>
        public static TInterface CreateWire<TInterface>(
            TInterface source,
            ISet<string> excludedPropertyNames = null)
            where TInterface : class
        {
            if (source == null)
            {
                throw new ArgumentNullException("source");
            }

            TInterface wire =
                VALNEVIK.ARLive.Dynamic.ARLiveDynamicType<TInterface>
                    .NewOrderedInstance();
            CopyReadableInterfaceProperties(source, wire, excludedPropertyNames);
            CopyEntityId(source, wire);
            return wire;
        }

        /// <summary>
        /// Maps each source through the single-item overload in order, so the array length equals
        /// the source count. A null element throws ArgumentNullException from that overload.
        /// </summary>
        public static TInterface[] CreateWire<TInterface>(
            IEnumerable<TInterface> sources,
            ISet<string> excludedPropertyNames = null)
            where TInterface : class
        {
            if (sources == null)
            {
                throw new ArgumentNullException("sources");
            }

            return sources
                .Select(source => CreateWire(source, excludedPropertyNames))
                .ToArray();
        }

        /// <summary>
        /// Follows the same steps as CreateWire, except that the instance comes from NewInstance
        /// rather than NewOrderedInstance.
        /// </summary>
        public static TInterface CreateLocal<TInterface>(
            TInterface source,
            ISet<string> excludedPropertyNames = null)
            where TInterface : class
        {
            if (source == null)
            {
                throw new ArgumentNullException("source");
            }

            TInterface copy = VALNEVIK.ARLive.Dynamic.ARLiveDynamicType<TInterface>
                .NewInstance();
            CopyReadableInterfaceProperties(source, copy, excludedPropertyNames);
            CopyEntityId(source, copy);
            return copy;
        }

        /// <summary>
        /// Copies every readable public property from the source interface onto the target. Collection
        /// properties are intentionally left to subtype adapters because their element types need explicit
        /// contract mapping. Properties that fail ordinary reflection copy are also carried to the proxy
        /// DataContract projection by matching its DataMember names.
        /// </summary>
        public static void CopyReadableInterfaceProperties<TInterface>(
            TInterface source,
            TInterface target,
            ISet<string> excludedPropertyNames = null)
            where TInterface : class
        {
            if (source == null)
            {
                throw new ArgumentNullException("source");
            }

            if (target == null)
            {
                throw new ArgumentNullException("target");
            }

            // GetProperties on an interface type does not return members of the interfaces it
            // extends, so the inherited interfaces are gathered first and TInterface itself last.
            // Indexers and excluded names are dropped, and GroupBy keeps the first declaration of
            // each name.
            var properties = typeof(TInterface).GetInterfaces()
                .Concat(new[] { typeof(TInterface) })
                .SelectMany(t => t.GetProperties(BindingFlags.Public | BindingFlags.Instance))
                .Where(p => p.CanRead && p.GetIndexParameters().Length == 0)
                .Where(p => excludedPropertyNames == null || !excludedPropertyNames.Contains(p.Name))
                .GroupBy(p => p.Name)
                .Select(g => g.First());

            foreach (PropertyInfo property in properties)
            {
                object value = property.GetValue(source, null);
                // Collections are skipped so the target keeps its own instance. Strings and arrays
                // are not treated as collections, so a string or an int[] is copied while a List
                // is not; a null value is written through.
                if (IsCollectionValue(value))
                    continue;
                // TrySetProperty goes by the target's runtime type, so it can reach a setter or
                // DataMember field the interface does not declare. Only when both miss is the
                // interface setter tried.
                if (TrySetProperty(target, property.Name, value))
                    continue;

                // Reached, for example, when the target implements the property only explicitly. A
                // read-only interface property with no other match is silently left unset.
                if (property.CanWrite)
                {
                    property.SetValue(target, value, null);
                }
            }
        }

        /// <summary>
        /// Any IEnumerable other than a string or an array counts as a collection.
        /// </summary>
        private static bool IsCollectionValue(object value)
        {
            if (value == null || value is string || value is Array)
                return false;

            return value is IEnumerable || value is IDictionary;
        }

        /// <summary>
        /// Copies only writable public properties.
        /// </summary>
        public static void CopyWritableInterfaceProperties<TInterface>(
            TInterface source,
            TInterface target,
            ISet<string> excludedPropertyNames = null)
            where TInterface : class
        {
            if (source == null)
            {
                throw new ArgumentNullException("source");
            }

            if (target == null)
            {
                throw new ArgumentNullException("target");
            }

            // Unlike the readable copy, there is no collection filter and no fallback. Every
            // read-write property, including list-valued ones, is assigned by reference through
            // the interface setter, so callers exclude the members they rebuild themselves.
            var properties = typeof(TInterface).GetInterfaces()
                .Concat(new[] { typeof(TInterface) })
                .SelectMany(t => t.GetProperties(BindingFlags.Public | BindingFlags.Instance))
                .Where(p => p.CanRead && p.CanWrite)
                .Where(p => excludedPropertyNames == null || !excludedPropertyNames.Contains(p.Name))
                .GroupBy(p => p.Name)
                .Select(g => g.First());

            foreach (PropertyInfo property in properties)
            {
                property.SetValue(target, property.GetValue(source, null), null);
            }
        }

        /// <summary>
        /// Looks up the name on the runtime type with public instance binding. A writable
        /// non-indexed property wins; otherwise the DataMember field search decides the result.
        /// </summary>
        private static bool TrySetProperty(object target, string propertyName, object value)
        {
            // Prefer the public property setter.
            PropertyInfo readWrite = target.GetType().GetProperty(
                propertyName,
                BindingFlags.Public | BindingFlags.Instance);
            if (readWrite != null && readWrite.CanWrite && readWrite.GetIndexParameters().Length == 0)
            {
                readWrite.SetValue(target, value, null);
                return true;
            }

            return TrySetDataMemberField(target, propertyName, value);
        }

        /// <summary>
        /// Matches on the DataMember attribute's explicit Name, compared ordinally, not on the
        /// field's own name, so a field whose attribute sets no Name never matches. The first
        /// matching field is written and true is returned.
        /// </summary>
        private static bool TrySetDataMemberField(
            object target,
            string propertyName,
            object value)
        {
            foreach (FieldInfo field in target.GetType().GetFields(
                         BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance))
            {
                var dataMember = field
                    .GetCustomAttributes(typeof(System.Runtime.Serialization.DataMemberAttribute), false)
                    .OfType<System.Runtime.Serialization.DataMemberAttribute>()
                    .FirstOrDefault();

                if (dataMember != null
                    && string.Equals(dataMember.Name, propertyName, StringComparison.Ordinal))
                {
                    field.SetValue(target, value);
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Copies the public Id property from the source to the target, falling back to a dynamic
        /// assignment when the target has no writable public Id property.
        /// </summary>
        public static void CopyEntityId(object source, object target)
        {
            if (source == null)
                throw new ArgumentNullException("source");
            if (target == null)
                throw new ArgumentNullException("target");

            // Id is looked up on the runtime types, not on an interface, so any object with a
            // public readable Id is accepted. A source without one leaves the target untouched.
            PropertyInfo sourceId = source.GetType().GetProperty(
                "Id",
                BindingFlags.Public | BindingFlags.Instance);
            if (sourceId == null || !sourceId.CanRead)
                return;

            PropertyInfo targetId = target.GetType().GetProperty(
                "Id",
                BindingFlags.Public | BindingFlags.Instance);
            // A writable public Id is set directly. Otherwise the value is assigned through
            // dynamic binding, which the runtime binder resolves against the target's actual type.
            if (targetId != null && targetId.CanWrite)
            {
                targetId.SetValue(target, sourceId.GetValue(source, null), null);
                return;
            }

            ((dynamic)target).Id = sourceId.GetValue(source, null);
        }
    }
}
