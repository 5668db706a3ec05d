/*
 * Holds two lazy known-type lists for superannuation fund containers, and both start with the
 * shared composite types. The single-fund list also pulls in SuperannuationFundWireKnownTypes,
 * which brings the fund, validation types and ValidationOutcomeDto. It then adds product and
 * electronic service address types and its DTO. The list-container variant adds only the list
 * container, its summary type and its DTO.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using VALNEVIK.ARLive.Dynamic;
using VALNEVIK.Brivodex.API.ApplicationServices.Container;
using VALNEVIK.Brivodex.API.Entities.PayrollAU;
using VALNEVIK.Brivodex.ApplicationServices.Container.API;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Contract.Shared;

namespace VALNEVIK.Brivodex.Service.Proxy.TypedWire.Contract.Payroll.SuperannuationFund
{
    public static class SuperannuationFundContainerWireKnownTypes
    {
        /// <summary>
        /// Yields in order: shared composite types, then fund-level types, then container-level
        /// types. provider is passed unchanged to both nested lists.
        /// </summary>
        public static IEnumerable<Type> GetKnownTypes(ICustomAttributeProvider provider)
        {
            foreach (var type in CompositeWireKnownTypes.GetKnownTypes(provider))
            {
                yield return type;
            }

            foreach (var type in SuperannuationFundWireKnownTypes.GetKnownTypes(provider))
            {
                yield return type;
            }

            yield return ARLiveDynamicType<ISuperannuationFundContainer>.NewOrderedInstance().GetType();
            yield return ARLiveDynamicType<ISuperannuationProduct>.NewOrderedInstance().GetType();
            yield return ARLiveDynamicType<IElectronicServiceAddress>.NewOrderedInstance().GetType();
            yield return typeof(SuperannuationFundContainerCompositeDto);
        }
    }

    public static class SuperannuationFundListContainerWireKnownTypes
    {
        public static IEnumerable<Type> GetKnownTypes(ICustomAttributeProvider provider)
        {
            foreach (var type in CompositeWireKnownTypes.GetKnownTypes(provider))
            {
                yield return type;
            }

            yield return ARLiveDynamicType<ISuperannuationFundListContainer>.NewOrderedInstance().GetType();
            // The summary interface is written fully qualified, which selects the
            // presentation-entities type by namespace instead of through a using directive.
            yield return ARLiveDynamicType<VALNEVIK.Brivodex.Presentation.API.PresentationEntities.ISuperannuationFundSummary>.NewOrderedInstance().GetType();

            yield return typeof(SuperannuationFundListContainerCompositeDto);
        }
    }
}
