/*
 * Declares the composite envelope DTO for the print superannuation choice form container, together
 * with its known-type list. The list yields the shared composite types, then runtime classes for
 * the container, custom list and card lookup interfaces, and last the DTO itself. Being a lazy
 * iterator, it reruns NewOrderedInstance on every enumeration.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;
using VALNEVIK.ARLive.Dynamic;
using VALNEVIK.Brivodex.API.Entities;
using VALNEVIK.Brivodex.ApplicationServices.Container.API;
using VALNEVIK.Brivodex.Presentation.API.PresentationEntities;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Contract.Shared;

namespace VALNEVIK.Brivodex.Service.Proxy.TypedWire.Contract.Payroll.PrintSuperannuationChoice
{
    [DataContract(Name = "PrintSuperannuationChoiceFormContainerComposite", Namespace = "https://payroll.example/services/print-superannuation-choice/2026")]
    public sealed class PrintSuperannuationChoiceFormContainerCompositeDto
        : CompositeEnvelopeDtoBase<IPrintSuperannuationChoiceFormContainer>
    {
    }

    public static class PrintSuperannuationChoiceFormContainerWireKnownTypes
    {
        /// <summary>
        /// provider is only forwarded to the shared composite list. Each interface entry constructs
        /// an instance solely to register its runtime class.
        /// </summary>
        public static IEnumerable<Type> GetKnownTypes(ICustomAttributeProvider provider)
        {
            foreach (var type in CompositeWireKnownTypes.GetKnownTypes(provider))
            {
                yield return type;
            }

            yield return ARLiveDynamicType<IPrintSuperannuationChoiceFormContainer>.NewOrderedInstance().GetType();
            yield return ARLiveDynamicType<ICustomList>.NewOrderedInstance().GetType();
            yield return ARLiveDynamicType<ICardLookup>.NewOrderedInstance().GetType();
            yield return typeof(PrintSuperannuationChoiceFormContainerCompositeDto);
        }
    }
}
