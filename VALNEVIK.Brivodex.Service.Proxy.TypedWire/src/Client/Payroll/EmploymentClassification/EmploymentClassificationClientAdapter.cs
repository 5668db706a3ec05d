/*
 * Converts an employment classification into the form sent to the service. It copies the
 * properties through TypedWirePropertyCopier and passes UID as the one name to exclude.
 */
using System;
using System.Collections.Generic;
using VALNEVIK.Brivodex.API.Entities.PayrollAU;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Shared;

namespace VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Payroll.EmploymentClassification
{
    public static class EmploymentClassificationClientAdapter
    {
        /// <summary>
        /// Names are compared ordinally, so an entry must match the property name exactly,
        /// including case.
        /// </summary>
        private static readonly HashSet<string> ExcludedOnToWire =
            new HashSet<string>(StringComparer.Ordinal) { nameof(IEmploymentClassification.UID) };

        public static IEmploymentClassification ToWire(IEmploymentClassification entity)
        {
            // A null entity throws here, before the copier is reached.
            if (entity == null)
            {
                throw new ArgumentNullException(nameof(entity));
            }

            return TypedWirePropertyCopier.CreateWire<IEmploymentClassification>(entity, ExcludedOnToWire);
        }
    }
}
