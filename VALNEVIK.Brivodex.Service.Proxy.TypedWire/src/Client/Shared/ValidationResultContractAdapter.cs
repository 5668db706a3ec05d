/*
 * Converts validation results to and from the typed wire form. ToWire copies each result into a
 * new dynamic instance, with its parameters reduced to simple values and no business object.
 * ApplyWire and ApplyWireAfterDelete take results received from the wire, drop nulls and set their
 * BusinessObject in place; ApplyWire can also filter by property name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VALNEVIK.Brivodex.API.Core.Validation;
using VALNEVIK.ARLive.Dynamic;

namespace VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Shared
{
    /// <summary>
    /// Maps <see cref="IValidationResult"/> instances onto the Typed Wire DTO surface.
    /// </summary>
    public static class ValidationResultContractAdapter
    {
        public static IValidationResult[] ToWire(IEnumerable<IValidationResult> results)
        {
            if (results == null)
            {
                // Null input gives an empty array, not null. Null results inside are skipped
                // rather than passed to the single-result overload, which would throw.
                return new IValidationResult[0];
            }

            return results
                .Where(result => result != null)
                .Select(ToWire)
                .ToArray();
        }

        public static IValidationResult ToWire(IValidationResult result)
        {
            if (result == null)
            {
                throw new ArgumentNullException("result");
            }

            IValidationResult wire = ARLiveDynamicType<IValidationResult>.NewOrderedInstance();
            wire.Severity = result.Severity;
            wire.PropertyName = result.PropertyName;
            wire.Code = result.Code;
            wire.Parameters = ToWireParameters((object[])result.Parameters);
            // The business object is left out of the wire copy.
            wire.BusinessObject = null;
            return wire;
        }

        private static object[] ToWireParameters(object[] parameters)
        {
            // An empty array becomes null rather than an empty array.
            if (parameters == null || parameters.Length == 0)
            {
                return null;
            }

            return parameters.Select(ToWireParameter).ToArray();
        }

        private static object ToWireParameter(object parameter)
        {
            if (parameter == null)
            {
                return null;
            }

            Type type = parameter.GetType();
            // Example: 5, an enum value, "abc", 2.5m and a DateTime pass unchanged, while a Guid
            // or any other struct or class becomes its ToString text.
            if (type.IsPrimitive || type.IsEnum || parameter is string || parameter is decimal || parameter is DateTime)
            {
                return parameter;
            }

            return parameter.ToString();
        }

        public static IEnumerable<IValidationResult> ApplyWire(
            this IEnumerable<IValidationResult> wireResults,
            object businessObject)
        {
            // Passes no property names, so every non-null result is kept.
            return ApplyWire(wireResults, businessObject, null);
        }

        public static IEnumerable<IValidationResult> ApplyWireAfterDelete(
            IEnumerable<IValidationResult> wireResults,
            Func<object> resolveBusinessObject)
        {
            if (wireResults == null)
            {
                return Enumerable.Empty<IValidationResult>();
            }

            // Materialised first, so the resolver is called at most once and only when there is a
            // result to bind. All results then share that one object.
            List<IValidationResult> results = wireResults.Where(result => result != null).ToList();
            if (results.Count == 0 || resolveBusinessObject == null)
            {
                return results;
            }

            object resolved = resolveBusinessObject();
            foreach (IValidationResult result in results)
            {
                result.BusinessObject = resolved;
            }

            return results;
        }

        public static IEnumerable<IValidationResult> ApplyWire(
            this IEnumerable<IValidationResult> wireResults,
            object businessObject,
            IEnumerable<string> propertyNames)
        {
            if (wireResults == null)
            {
                return Enumerable.Empty<IValidationResult>();
            }

            // The Select is lazy and sets BusinessObject as a side effect; each ToList below runs
            // it. In the filtered case it runs before Where, so results dropped by the name filter
            // are still bound.
            IEnumerable<IValidationResult> bound = wireResults
                .Where(result => result != null)
                .Select(result =>
                {
                    result.BusinessObject = businessObject;
                    return result;
                });

            if (propertyNames == null)
            {
                return bound.ToList();
            }

            // Null and empty names are ignored, and matching is ordinal, so "Name" does not match
            // "name". Example: ["Name", ""] keeps only results whose PropertyName is exactly
            // "Name", while [""] leaves the set empty, so no filter is applied.
            HashSet<string> names = new HashSet<string>(
                propertyNames.Where(n => !string.IsNullOrEmpty(n)),
                StringComparer.Ordinal);

            if (names.Count == 0)
            {
                return bound.ToList();
            }

            return bound.Where(result => names.Contains(result.PropertyName)).ToList();
        }
    }
}
