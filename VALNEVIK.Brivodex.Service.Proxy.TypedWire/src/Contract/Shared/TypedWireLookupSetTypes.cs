/*
 * Holds a fixed map from each lookup SetType to its presentation interface and turns that map into
 * serializer known types. GetOrderedLookupWireTypes feeds CompositeWireKnownTypes, which places
 * the results among the shared envelope types so lookup arrays in the envelope can be deserialized
 * into their concrete objects. TryGetLookupInterface answers single-key queries against the same
 * map.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VALNEVIK.ARLive.Dynamic;
using VALNEVIK.Brivodex.API.Core;
using VALNEVIK.Brivodex.API.Enums;
using VALNEVIK.Brivodex.Presentation.API.PresentationEntities;

/// <summary>Lookup set type to interface mapping for the composite envelope wire registry.</summary>
namespace VALNEVIK.Brivodex.Service.Proxy.TypedWire.Contract.Shared
{
	/// <summary>
	/// Maps each lookup <c>SetType</c> to the PresentationEntities interface the wire must carry for
	/// <c>IDictionary&lt;SetType, ILookupKey[]&gt;</c>.
	/// </summary>
	public static class TypedWireLookupSetTypes
	{
		/// <summary>
		/// Built once by the static initializer from 35 pairs; the initializer calls Add, so a
		/// repeated SetType key throws while the type initializes and every later use of the class
		/// fails with TypeInitializationException. Two keys may share one interface.
		/// </summary>
		static readonly IDictionary<SetType, Type> LookupInterfaceBySetType = new Dictionary<SetType, Type>
		{
			{ SetType.CategoryLookup, typeof(ICategoryLookup) },
			{ SetType.CommentLookup, typeof(ICommentLookup) },
			{ SetType.AccountLookup, typeof(IAccountLookup) },
			{ SetType.CardLookup, typeof(ICardLookup) },
			{ SetType.CardAddressLookup, typeof(ICardAddressLookup) },
			{ SetType.CustomerSellingDetailsLookup, typeof(ICustomerSellingDetailsLookup) },
			{ SetType.CustomerPaymentDetailsLookup, typeof(ICustomerPaymentDetailsLookup) },
			{ SetType.CustomerTermsLookup, typeof(ICustomerTermsLookup) },
			{ SetType.SupplierBuyingDetailsLookup, typeof(ISupplierBuyingDetailsLookup) },
			{ SetType.CustomListValueLookup, typeof(ICustomListValueLookup) },
			{ SetType.JobLookup, typeof(IJobLookup) },
			{ SetType.PaymentMethodLookup, typeof(IPaymentMethodLookup) },
			{ SetType.ReferralSourceLookup, typeof(IReferralSourceLookup) },
			{ SetType.ShippingMethodLookup, typeof(IShippingMethodLookup) },
			{ SetType.TaxCodeLookup, typeof(ITaxCodeLookup) },
			{ SetType.UserLookup, typeof(IUserLookup) },
			{ SetType.PayrollCategoriesLookup, typeof(IPayrollCategoriesLookup) },
			{ SetType.LocationLookup, typeof(ILocationLookup) },
			{ SetType.PriceLevelLookup, typeof(IPriceLevelLookup) },
			{ SetType.ItemLookup, typeof(IItemLookup) },
			{ SetType.PurchasedItemLookup, typeof(IPurchasedItemLookup) },
			{ SetType.ActivityLookup, typeof(IActivityLookup) },
			{ SetType.InvoiceLookup, typeof(IInvoiceLookup) },
			{ SetType.ItemActivityLookup, typeof(IItemActivityLookup) },
			{ SetType.BillLookup, typeof(IBillLookup) },
			{ SetType.CurrencyLookup, typeof(ICurrencyLookup) },
			{ SetType.CustomListLookup, typeof(ICustomListLookup) },
			{ SetType.CustomFieldLookup, typeof(ICustomFieldLookup) },
			{ SetType.SoldItemLookup, typeof(ISoldItemLookup) },
			{ SetType.SoldItemPriceMatrixLineLookup, typeof(ISoldItemPriceMatrixLineLookup) },
			{ SetType.EmploymentClassificationLookup, typeof(IEmploymentClassificationLookup) },
			{ SetType.EmployeePayrollDetailsLookup, typeof(IEmployeePayrollDetailsLookup) },
			{ SetType.InventoriedItemLookup, typeof(IInventoriedItemLookup) },
			{ SetType.CashPaymentCardExtras, typeof(ICashPaymentCardExtras) },
			{ SetType.CustomersWithQuotesAndOrders, typeof(ICustomersWithQuotesAndOrdersLookup) }
		};

		/// <summary>
		/// Returns false and leaves lookupInterface null for any SetType absent from the map.
		/// </summary>
		public static bool TryGetLookupInterface(SetType setType, out Type lookupInterface)
		{
			return LookupInterfaceBySetType.TryGetValue(setType, out lookupInterface);
		}

		/// <summary>
		/// Distinct drops repeated interfaces, so 35 keys mapping to 35 different interfaces yield
		/// 35 types. The query is deferred, so each enumeration reruns the reflection and builds
		/// new instances.
		/// </summary>
		public static IEnumerable<Type> GetOrderedLookupWireTypes()
		{
			return LookupInterfaceBySetType.Values.Distinct().Select(CreateOrderedType);
		}

		/// <summary>
		/// The interface is known only at runtime, so the generic type is closed with
		/// MakeGenericType and its public parameterless NewOrderedInstance is invoked with a null
		/// target as a static call, returning the result's runtime type. If no such method exists,
		/// GetMethod returns null and the Invoke call throws.
		/// </summary>
		static Type CreateOrderedType(Type lookupInterface)
		{
			return typeof(ARLiveDynamicType<>)
				.MakeGenericType(lookupInterface)
				.GetMethod("NewOrderedInstance", Type.EmptyTypes)
				.Invoke(null, null)
				.GetType();
		}
	}
}
