using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using VALNEVIK.Brivodex.API.AuditHistory;
using VALNEVIK.Brivodex.BusinessLayer.API.AuditHistory;

namespace VALNEVIK.Brivodex.BusinessLayer.Utilities
{
    /// <summary>
    /// Compares two states of a record by the properties of T (and of the interfaces it extends), the id left out.
    /// </summary>
    public class AuditableHelper<T> : IAuditableHelper<T> where T : class
    {
        /// <summary>
        /// The properties whose text differs. With no earlier state every set property is a change, its old value null;
        /// otherwise a property that was not set reads as "".
        /// </summary>
        public IList<AuditChange> GetAuditableChanges(T preSaved, T saved)
        {
            return GetProperties()
                .Select(p => new AuditChange
                {
                    PropertyName = p.Name,
                    OldValue = preSaved == null ? null : p.GetValue(preSaved)?.ToString() ?? "",
                    NewValue = p.GetValue(saved)?.ToString() ?? ""
                })
                .Where(c => c.OldValue != c.NewValue && !(c.OldValue == null && c.NewValue == ""))
                .ToList();
        }

        /// <summary>
        /// Create when no change had an earlier value, otherwise Update.
        /// </summary>
        public AuditHistoryOperationType GetAuditHistoryOperationType(IEnumerable<AuditChange> changes)
        {
            return changes.All(c => c.OldValue == null) ? AuditHistoryOperationType.Create : AuditHistoryOperationType.Update;
        }

        private static IEnumerable<PropertyInfo> GetProperties()
        {
            return new[] { typeof(T) }.Concat(typeof(T).GetInterfaces())
                .SelectMany(t => t.GetProperties())
                .Where(p => p.Name != "Id" && p.GetIndexParameters().Length == 0 && (p.PropertyType.IsValueType || p.PropertyType == typeof(string)));
        }
    }
}
