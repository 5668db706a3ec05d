// Stand-in for the payroll service's business rules: a few plain rules of its own (a name is
// required, unique within its kind and best kept short) giving validation results and rule
// descriptors in their wire form.
using System;
using System.Collections.Generic;
using System.Linq;
using VALNEVIK.ARLive.Dynamic;
using VALNEVIK.Brivodex.API.Core;
using VALNEVIK.Brivodex.API.Core.Validation;

namespace PayrollTypedWireServer
{
    public static class PayrollRules
    {
        /// <summary>
        /// Longer names are kept but flagged (a warning): reports show 31 characters.
        /// </summary>
        public const int NameLength = 31;

        /// <summary>
        /// The rule parameter that carries a rule's object type on the wire.
        /// </summary>
        public const string ObjectTypeNameParameter = "TypedWire.ObjectTypeName";

        public static IValidationResult Result(Severity severity, string propertyName, string code)
        {
            IValidationResult result = ARLiveDynamicType<IValidationResult>.NewOrderedInstance();
            result.Severity = severity;
            result.PropertyName = propertyName;
            result.Code = code;
            return result;
        }

        /// <summary>
        /// The name rules of an item among the others of its kind.
        /// </summary>
        public static IEnumerable<IValidationResult> Name<T>(PayrollStore store, T item, string propertyName) where T : class, IBusinessObject
        {
            string name = (string)Wire.Get(item, propertyName);
            if (string.IsNullOrWhiteSpace(name))
            {
                yield return Result(Severity.Error, propertyName, "Required");
                yield break;
            }

            if (store.All<T>().Any(other => other.Id != item.Id && string.Equals(((string)Wire.Get(other, propertyName))?.Trim(), name.Trim(), StringComparison.OrdinalIgnoreCase)))
            {
                yield return Result(Severity.Error, propertyName, "Duplicate");
            }

            if (name.Length > NameLength)
            {
                yield return Result(Severity.Warning, propertyName, "TooLong");
            }
        }

        /// <summary>
        /// The descriptors of the name rules of objects of the given type.
        /// </summary>
        public static IEnumerable<IBusinessRuleDescriptor> NameRules(Type objectType, string propertyName)
        {
            yield return Rule(objectType, propertyName, "Required", Severity.Error);
            yield return Rule(objectType, propertyName, "Duplicate", Severity.Error);
            yield return Rule(objectType, propertyName, "TooLong", Severity.Warning, NameLength.ToString());
        }

        public static IBusinessRuleDescriptor Rule(Type objectType, string propertyName, string code, Severity severity, string limit = null)
        {
            var parameters = new List<RuleParameter>
            {
                new RuleParameter { Name = "PropertyName", Type = "System.String", Value = propertyName },
                new RuleParameter { Name = "Code", Type = "System.String", Value = code },
                new RuleParameter { Name = "Severity", Type = typeof(Severity).FullName, Value = severity.ToString() },
                new RuleParameter { Name = ObjectTypeNameParameter, Type = "System.String", Value = objectType.AssemblyQualifiedName }
            };
            if (limit != null)
            {
                parameters.Insert(2, new RuleParameter { Name = "Limit", Type = "System.Int32", Value = limit });
            }

            IBusinessRuleDescriptor rule = ARLiveDynamicType<IBusinessRuleDescriptor>.NewOrderedInstance();
            Wire.Set(rule, nameof(IBusinessRuleDescriptor.Parameters), parameters.ToArray());
            return rule;
        }

        /// <summary>
        /// The results of the named properties only (all of them when no name is given).
        /// </summary>
        public static IValidationResult[] Only(IEnumerable<IValidationResult> results, IEnumerable<string> propertyNames)
        {
            var names = new HashSet<string>((propertyNames ?? Enumerable.Empty<string>()).Where(n => !string.IsNullOrEmpty(n)), StringComparer.Ordinal);
            return results.Where(r => names.Count == 0 || names.Contains(r.PropertyName)).ToArray();
        }

        /// <summary>
        /// Error and Critical results stop a save or delete.
        /// </summary>
        public static bool Blocks(IEnumerable<IValidationResult> results)
        {
            return results.Any(r => r.Severity == Severity.Error || r.Severity == Severity.Critical);
        }

        /// <summary>
        /// Throws, as the service's fault, when the results stop the change.
        /// </summary>
        public static void Check(IEnumerable<IValidationResult> results)
        {
            IValidationResult[] blocking = results.Where(r => Blocks(new[] { r })).ToArray();
            if (blocking.Length > 0)
            {
                throw new InvalidOperationException("Validation failed: " + string.Join(", ", blocking.Select(r => r.PropertyName + " " + r.Code)));
            }
        }
    }
}
