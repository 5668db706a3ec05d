/*
 * Turns a wire print superannuation choice container into a new local
 * PrintSuperannuationChoiceFormContainer. ApplyWire maps null to null, creates the container and
 * sets its CustomList through TypedWireReadonlyLeafSetter by property name. The list conversion
 * drops null entries and copies each remaining item with TypedWirePropertyCopier.CreateLocal.
 */
using System.Collections.Generic;
using System.Linq;
using VALNEVIK.Brivodex.API.Entities;
using VALNEVIK.Brivodex.ApplicationServices.Container;
using VALNEVIK.Brivodex.ApplicationServices.Container.API;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Shared;

namespace VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Payroll.PrintSuperannuationChoice.Adapter
{
    public static class PrintSuperannuationChoiceFormContainerContractAdapter
    {
        public static IPrintSuperannuationChoiceFormContainer ApplyWire(this IPrintSuperannuationChoiceFormContainer wire)
        {
            if (wire == null)
                return null;

            var container = new PrintSuperannuationChoiceFormContainer();
            // A null wire CustomList makes FromWire return null, so the new container's CustomList
            // is then set to null.
            TypedWireReadonlyLeafSetter.Set(container, "CustomList", wire.CustomList.FromWire());
            return container;
        }

        /// <summary>
        /// Returns a materialized list, so the conversion runs once here; null entries are dropped,
        /// so three wire items with one null give two.
        /// </summary>
        private static IList<ICustomList> FromWire(this IEnumerable<ICustomList> values)
        {
            if (values == null)
                return null;

            return values
                .Where(value => value != null)
                .Select(value => TypedWirePropertyCopier.CreateLocal<ICustomList>(value, null))
                .ToList();
        }
    }
}
