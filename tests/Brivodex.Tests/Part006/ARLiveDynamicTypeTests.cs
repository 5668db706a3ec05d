/*
 * Checks how ARLive dynamic instances behave on the wire. It covers copying get-only members onto
 * wire objects, lists and dictionaries that stay usable after serialization, one generated type
 * per interface and kind, contract names that don't collide and a lookup wire type for every
 * SetType. RoundTrip serializes with a DataContractSerializer whose known types come from a
 * provider's static GetKnownTypes.
 */
namespace Brivodex.Tests.Part006
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Runtime.Serialization;
    using VALNEVIK.ARLive.Dynamic;
    using VALNEVIK.Brivodex.API.Entities.PayrollAU;
    using VALNEVIK.Brivodex.API.Enums;
    using VALNEVIK.Brivodex.API.ValueObjects;
    using VALNEVIK.Brivodex.Presentation.API.PresentationEntities;
    using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Payroll.ExpensePayrollCategory;
    using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Shared;
    using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Contract.Payroll.ExpensePayrollCategory;
    using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Contract.Payroll.PayEmployeeTemplate;
    using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Contract.Shared;
    using Xunit;

    /// <summary>
    /// The rules of the ARLive dynamic types that the wire adapters rest on, and the wire type registry.
    /// </summary>
    public class ARLiveDynamicTypeTests
    {
        [Fact]
        public void GetOnlyMembersAreCopiedOntoWireObjects()
        {
            // NewInstance gives the local type; Id and Description are set through dynamic because
            // the interface offers no setter for them.
            IEmploymentClassificationSummary local = ARLiveDynamicType<IEmploymentClassificationSummary>.NewInstance();
            ((dynamic)local).Id = 7;
            ((dynamic)local).Description = "Casual";

            IEmploymentClassificationSummary wire = TypedWirePropertyCopier.CreateWire(local);
            // CreateWire copied Id over; the get-only Description on the wire object is then
            // overwritten by name.
            TypedWireReadonlyLeafSetter.Set(wire, nameof(IEmploymentClassificationSummary.Description), "Full time");

            Assert.Equal(7, wire.Id);
            Assert.Equal("Full time", wire.Description);
        }

        [Fact]
        public void ListsStayListsAfterAWireRoundTrip()
        {
            IExpensePayrollCategory category = ARLiveDynamicType<IExpensePayrollCategory>.NewInstance();
            IExpenseExemptPayrollCategoryRef exempt = ARLiveDynamicType<IExpenseExemptPayrollCategoryRef>.NewInstance();
            exempt.PayrollCategoryId = 12;
            // The list exists already on a new instance, since Add is called without creating it.
            category.ExemptWagesPayrollCategories.Add(exempt);

            IExpensePayrollCategory received = RoundTrip(ExpensePayrollCategoryClientAdapter.ToWire(category), typeof(ExpensePayrollCategoryWireKnownTypes));
            IExpensePayrollCategory local = ExpensePayrollCategoryClientAdapter.FromWire(received);

            // After deserialization the list must be a List<T>, not an array, so it can still be
            // added to.
            Assert.IsType<List<IExpenseExemptPayrollCategoryRef>>(received.ExemptWagesPayrollCategories);
            IExpenseExemptPayrollCategoryRef equal = ARLiveDynamicType<IExpenseExemptPayrollCategoryRef>.NewInstance();
            equal.PayrollCategoryId = 12;
            // Contains finds an equal but separate instance, so these instances compare by member
            // values.
            Assert.Contains(equal, local.ExemptWagesPayrollCategories);
        }

        [Fact]
        public void DictionariesStayWritableAfterAWireRoundTrip()
        {
            // NewOrderedInstance gives the wire type; the allocations are a dictionary keyed by
            // int.
            IEmployeePaymentTemplate template = ARLiveDynamicType<IEmployeePaymentTemplate>.NewOrderedInstance();
            template.EmployeePaymentTemplateAllocations[3] = ARLiveDynamicType<IEmployeePaymentTemplateAllocation>.NewOrderedInstance();

            IEmployeePaymentTemplate received = RoundTrip(template, typeof(PayEmployeeTemplateContainerWireKnownTypes));
            // Both the dictionary and the Lines list of the received object must accept new
            // entries.
            received.EmployeePaymentTemplateAllocations[4] = ARLiveDynamicType<IEmployeePaymentTemplateAllocation>.NewOrderedInstance();
            received.Lines.Add(ARLiveDynamicType<IEmployeePaymentTemplateTaxLine>.NewOrderedInstance());

            Assert.Equal(new[] { 3, 4 }, received.EmployeePaymentTemplateAllocations.Keys.OrderBy(k => k));
        }

        [Fact]
        public void EachInterfaceHasOneWireTypeAndOneLocalType()
        {
            Type wire = ARLiveDynamicType<IPayRun>.NewOrderedInstance().GetType();

            // Repeated calls give the same type; the local type and the wire type of the
            // same-named interface in another namespace are different types.
            Assert.Same(wire, ARLiveDynamicType<IPayRun>.NewOrderedInstance().GetType());
            Assert.NotSame(wire, ARLiveDynamicType<IPayRun>.NewInstance().GetType());
            Assert.NotSame(wire, ARLiveDynamicType<VALNEVIK.Brivodex.API.DTO.IPayRun>.NewOrderedInstance().GetType());
            // GetInterface maps a wire type back to its interface.
            Assert.Same(typeof(IPayRun), ARLiveDynamicTypeBuilder.GetInterface(wire));
        }

        [Fact]
        public void WireContractNamesAreUniquePerInterface()
        {
            // Each static class (abstract and sealed) with GetKnownTypes(ICustomAttributeProvider)
            // is called with null. Its types are mapped to interfaces, duplicates are dropped, and
            // each interface's wire type gives its DataContract namespace and name.
            var contracts = typeof(TypedWireLookupSetTypes).Assembly.GetTypes()
                .Where(t => t.IsAbstract && t.IsSealed)
                .Select(t => t.GetMethod("GetKnownTypes", new[] { typeof(ICustomAttributeProvider) }))
                .Where(m => m != null)
                .SelectMany(m => (IEnumerable<Type>)m.Invoke(null, new object[] { null }))
                .Select(ARLiveDynamicTypeBuilder.GetInterface)
                .Where(i => i != null)
                .Distinct()
                .Select(i => ARLiveDynamicTypeBuilder.GetOrderedType(i).GetCustomAttributes(typeof(DataContractAttribute), false).Cast<DataContractAttribute>().Single())
                .Select(c => c.Namespace + "/" + c.Name)
                .ToList();

            Assert.Contains("urn:arlive:VALNEVIK.Brivodex.API.DTO/PayRun", contracts);
            Assert.Contains("urn:arlive:VALNEVIK.Brivodex.API.Entities.PayrollAU/PayRun", contracts);
            // No two interfaces may share a contract name; the two PayRun interfaces above differ
            // only by namespace.
            Assert.Equal(contracts.Count, contracts.Distinct().Count());
        }

        [Fact]
        public void EverySetTypeMapsToALookupWireType()
        {
            List<Type> wireTypes = TypedWireLookupSetTypes.GetOrderedLookupWireTypes().ToList();

            foreach (SetType setType in Enum.GetValues(typeof(SetType)))
            {
                Type lookupInterface;
                // Each SetType value must map to an interface derived from ILookupKey whose wire
                // type is among the ordered lookup wire types.
                Assert.True(TypedWireLookupSetTypes.TryGetLookupInterface(setType, out lookupInterface), setType.ToString());
                Assert.True(typeof(ILookupKey).IsAssignableFrom(lookupInterface));
                Assert.Contains(ARLiveDynamicTypeBuilder.GetOrderedType(lookupInterface), wireTypes);
            }
        }

        private static T RoundTrip<T>(T value, Type knownTypesProvider)
        {
            // GetKnownTypes is called with null; Distinct drops repeated known types.
            var knownTypes = (IEnumerable<Type>)knownTypesProvider.GetMethod("GetKnownTypes").Invoke(null, new object[] { null });
            // Serializing as object makes the serializer record the runtime type, which must be
            // among the known types to be read back.
            var serializer = new DataContractSerializer(typeof(object), knownTypes.Distinct());
            using (var stream = new MemoryStream())
            {
                serializer.WriteObject(stream, value);
                // Rewinds the stream so ReadObject starts at the written data.
                stream.Position = 0;
                return (T)serializer.ReadObject(stream);
            }
        }
    }
}
