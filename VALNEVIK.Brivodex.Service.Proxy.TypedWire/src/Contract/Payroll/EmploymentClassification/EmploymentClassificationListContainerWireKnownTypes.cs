/*
 * Builds the known-type list for the employment classification list container. It yields the
 * shared composite types, then EmploymentClassificationWireKnownTypes, then the runtime classes
 * behind the list container and summary interfaces, and finally
 * EmploymentClassificationListContainerCompositeDto. Because it is a lazy iterator, the nested
 * lists run only when the sequence is enumerated, and provider is passed through to them
 * unchanged.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using VALNEVIK.Brivodex.ApplicationServices.Container.API;
using VALNEVIK.Brivodex.Presentation.API.PresentationEntities;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Contract.Shared;
using VALNEVIK.ARLive.Dynamic;

namespace VALNEVIK.Brivodex.Service.Proxy.TypedWire.Contract.Payroll.EmploymentClassification
{
    public static class EmploymentClassificationListContainerWireKnownTypes
    {
        public static IEnumerable<Type> GetKnownTypes(ICustomAttributeProvider provider)
        {
            foreach (var type in CompositeWireKnownTypes.GetKnownTypes(provider))
            {
                yield return type;
            }

            foreach (var type in EmploymentClassificationWireKnownTypes.GetKnownTypes(provider))
            {
                yield return type;
            }

            yield return ARLiveDynamicType<IEmploymentClassificationListContainer>.NewOrderedInstance().GetType();
            yield return ARLiveDynamicType<IEmploymentClassificationSummary>.NewOrderedInstance().GetType();

            yield return typeof(EmploymentClassificationListContainerCompositeDto);
        }
    }
}
