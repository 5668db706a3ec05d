/*
 * Defines the generic envelope that carries one object container together with user, company and
 * accounting context, lookup and reference sets keyed by SetType, per-set details and string
 * pairs. Derived DTOs close TContainer over a specific container interface, and the protected
 * constructor means only such subclasses are instantiated.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using VALNEVIK.Brivodex.API.Core;
using VALNEVIK.Brivodex.API.Entities;
using VALNEVIK.Brivodex.API.Enums;
using VALNEVIK.Brivodex.Presentation.API.PresentationEntities;

namespace VALNEVIK.Brivodex.Service.Proxy.TypedWire.Contract.Shared
{
	/// <summary>
	/// KnownType names a static parameterless method on this type, which the serializer calls to
	/// learn the concrete types behind the interface-typed members.
	/// </summary>
	[DataContract(Name = "CompositeEnvelope", Namespace = "https://valnevik.com/services/composite-envelope/2026")]
	[KnownType("GetKnownTypes")]
	public abstract class CompositeEnvelopeDtoBase<TContainer>
		where TContainer : class, IObjectContainer
	{
		[DataMember(Order = 1)]
		public TContainer ObjectContainer { get; set; }

		[DataMember(Order = 2)]
		public IUserPreferences UserPreferences { get; set; }

		[DataMember(Order = 3)]
		public ICompany Company { get; set; }

		[DataMember(Order = 4)]
		public ICompanySettings CompanySettings { get; set; }

		[DataMember(Order = 5)]
		public ICompanyPreferences CompanyPreferences { get; set; }

		[DataMember(Order = 6)]
		public IAccountingProperties AccountingProperties { get; set; }

		[DataMember(Order = 7)]
		public IDefaultAccountSetting[] DefaultAccounts { get; set; }

		[DataMember(Order = 8)]
		public IDictionary<SetType, ILookupKey[]> LookupData { get; set; }

		[DataMember(Order = 9)]
		public IDictionary<SetType, IBusinessObject[]> ReferenceData { get; set; }

		[DataMember(Order = 10)]
		public IDictionary<SetType, ObjectSetDetailsDto> SetDetailsMap { get; set; }

		[DataMember(Order = 11)]
		public Dictionary<string, string> SerializedData { get; set; }

		protected CompositeEnvelopeDtoBase()
		{
		}

		/// <summary>
		/// Delegates to CompositeWireKnownTypes, whose parameterless overload passes a null
		/// provider; the KnownType method form cannot accept an ICustomAttributeProvider.
		/// </summary>
		public static IEnumerable<Type> GetKnownTypes()
		{
			return CompositeWireKnownTypes.GetKnownTypes();
		}
	}

	[DataContract(Name = "ObjectSetDetails", Namespace = "https://valnevik.com/services/composite-envelope/2026")]
	public sealed class ObjectSetDetailsDto
	{
		[DataMember(Order = 1)]
		public bool IsDeltaUpdate { get; set; }
	}
}
