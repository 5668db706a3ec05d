using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using VALNEVIK.ARLive.Dynamic;
using VALNEVIK.Brivodex.API.Core;
using VALNEVIK.Brivodex.API.Core.Validation;
using VALNEVIK.Brivodex.API.Entities;
using VALNEVIK.Brivodex.API.Enums;
using VALNEVIK.Brivodex.Presentation.API.PresentationEntities;

/// <summary>Known types registry for the composite envelope wire format.</summary>
namespace VALNEVIK.Brivodex.Service.Proxy.TypedWire.Contract.Shared
{
	/// <summary>
	/// Surfaces the composite envelope's messages helpers don't already know about. Most wire types ride with
	/// their helper (via [KnownType]); only Brivodex's own interfaces need to be declared here because they're shared across all helpers.
	/// </summary>
	public static class CompositeWireKnownTypes
	{
		/// <summary>
		/// Parameterless overload for callers without an attribute provider. It gives the same list
		/// as the provider overload, which ignores its argument.
		/// </summary>
		public static IEnumerable<Type> GetKnownTypes()
		{
			return GetKnownTypes(null);
		}

		/// <summary>
		/// The serializer matches the interface-typed members below by their concrete runtime
		/// types. Each interface is therefore instantiated once through NewOrderedInstance so that
		/// its runtime type can be listed. The list is produced lazily, so those instances are
		/// created again on every enumeration.
		/// </summary>
		public static IEnumerable<Type> GetKnownTypes(ICustomAttributeProvider provider)
		{
			yield return ARLiveDynamicType<IObjectSetVersion>.NewOrderedInstance().GetType();
			yield return ARLiveDynamicType<IUserPreferences>.NewOrderedInstance().GetType();
			yield return ARLiveDynamicType<ICompany>.NewOrderedInstance().GetType();
			yield return ARLiveDynamicType<ICompanySettings>.NewOrderedInstance().GetType();
			yield return ARLiveDynamicType<ICompanyPreferences>.NewOrderedInstance().GetType();
			yield return ARLiveDynamicType<IAccountingProperties>.NewOrderedInstance().GetType();
			yield return ARLiveDynamicType<IDefaultAccountSetting>.NewOrderedInstance().GetType();
			yield return ARLiveDynamicType<ILookupKey>.NewOrderedInstance().GetType();

			// The lookup types come from the set-type map, so a lookup added there is registered
			// here without further edits.
			foreach (var ordered in TypedWireLookupSetTypes.GetOrderedLookupWireTypes())
				yield return ordered;

			yield return ARLiveDynamicType<IBusinessObject>.NewOrderedInstance().GetType();
			yield return ARLiveDynamicType<IValidationResult>.NewOrderedInstance().GetType();

			yield return typeof(ObjectSetDetailsDto);
			yield return typeof(SetType);

			// Primitives are listed because they can appear as values held in object- or
			// interface-typed members, where the declared type gives the serializer no hint.
			yield return typeof(int);
			yield return typeof(long);
			yield return typeof(ulong);
			yield return typeof(string);
			yield return typeof(bool);
			yield return typeof(decimal);
			yield return typeof(double);
			yield return typeof(DateTime);
			yield return typeof(Guid);

			// Closed generic dictionaries must be listed by their exact type arguments. A
			// dictionary with different key or value types is not covered by these entries.
			yield return typeof(Dictionary<string, string>);
			yield return typeof(Dictionary<SetType, ObjectSetDetailsDto>);
			yield return typeof(Dictionary<SetType, ILookupKey[]>);
		}
	}
}
