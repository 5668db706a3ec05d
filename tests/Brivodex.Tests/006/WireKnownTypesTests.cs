namespace Brivodex.Tests.Part006
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Runtime.Serialization;
    using VALNEVIK.ARLive.Dynamic;
    using VALNEVIK.Brivodex.API.Enums;
    using VALNEVIK.Brivodex.Presentation.API.PresentationEntities;
    using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Contract.Shared;
    using Xunit;

    /// <summary>
    /// Job 3: the wire type registry.
    /// </summary>
    public class WireKnownTypesTests
    {
        public static IEnumerable<object[]> Providers()
        {
            return typeof(TypedWireLookupSetTypes).Assembly.GetTypes()
                .Where(t => t.IsAbstract && t.IsSealed && t.GetMethod("GetKnownTypes", new[] { typeof(ICustomAttributeProvider) }) != null)
                .Select(t => new object[] { t.FullName });
        }

        internal static Type[] KnownTypes(string provider)
        {
            MethodInfo method = typeof(TypedWireLookupSetTypes).Assembly.GetType(provider).GetMethod("GetKnownTypes", new[] { typeof(ICustomAttributeProvider) });
            return ((IEnumerable<Type>)method.Invoke(null, new object[] { null })).Distinct().ToArray();
        }

        [Theory]
        [MemberData(nameof(Providers))]
        public void EveryKnownTypeRoundTripsThroughTheContractSerializer(string provider)
        {
            Type[] knownTypes = KnownTypes(provider);
            var serializer = new DataContractSerializer(typeof(object), knownTypes);

            foreach (Type type in knownTypes.Where(t => !t.IsAbstract && !t.ContainsGenericParameters && (t.IsValueType || t.GetConstructor(Type.EmptyTypes) != null)))
            {
                object instance = Activator.CreateInstance(type);
                using (var stream = new MemoryStream())
                {
                    serializer.WriteObject(stream, instance);
                    stream.Position = 0;
                    Assert.IsType(type, serializer.ReadObject(stream));
                }
            }
        }

        [Fact]
        public void EverySetTypeMapsToALookupWireType()
        {
            List<Type> wireTypes = TypedWireLookupSetTypes.GetOrderedLookupWireTypes().ToList();

            foreach (SetType setType in Enum.GetValues(typeof(SetType)))
            {
                Type lookupInterface;
                Assert.True(TypedWireLookupSetTypes.TryGetLookupInterface(setType, out lookupInterface), setType.ToString());
                Assert.True(typeof(ILookupKey).IsAssignableFrom(lookupInterface));
                Assert.Contains(ARLiveDynamicTypeBuilder.GetOrderedType(lookupInterface), wireTypes);
            }
        }
    }
}
