/*
 * Bundles an object container with the company, its settings and preferences, accounting
 * properties, default accounts and user preferences. The container and these company-level values
 * are all settable. The three dictionaries keyed by SetType are created empty with each instance
 * and only exposed for reading. Callers therefore fill them in place and never replace them.
 */
using System.Collections.Generic;
using VALNEVIK.Brivodex.API.Core;
using VALNEVIK.Brivodex.API.Entities;
using VALNEVIK.Brivodex.API.Enums;
using VALNEVIK.Brivodex.ApplicationServices.Container.API;
using VALNEVIK.Brivodex.Presentation.API.PresentationEntities;

namespace VALNEVIK.Brivodex.ApplicationServices.Container
{
    /// <summary>
    /// A container together with the reference data it was loaded with.
    /// </summary>
    public class CompositeObjectBase<TContainer> : ICompositeObject<TContainer> where TContainer : class, IObjectContainer
    {
        public TContainer ObjectContainer { get; set; }

        public IUserPreferences UserPreferences { get; set; }

        public ICompany Company { get; set; }

        public ICompanySettings CompanySettings { get; set; }

        public ICompanyPreferences CompanyPreferences { get; set; }

        public IAccountingProperties AccountingProperties { get; set; }

        public IEnumerable<IDefaultAccountSetting> DefaultAccounts { get; set; }

        public IDictionary<SetType, IEnumerable<ILookupKey>> LookupData { get; } = new Dictionary<SetType, IEnumerable<ILookupKey>>();

        public IDictionary<SetType, IEnumerable<IBusinessObject>> ReferenceData { get; } = new Dictionary<SetType, IEnumerable<IBusinessObject>>();

        /// <summary>
        /// Records, for each set type, whether the set was sent as a delta rather than whole.
        /// </summary>
        public IDictionary<SetType, ObjectSetDetails> SetDetailsMap { get; } = new Dictionary<SetType, ObjectSetDetails>();

        /// <summary>
        /// Unlike the dictionaries above, this starts null and must be assigned before use.
        /// </summary>
        public IDictionary<string, string> SerializedData { get; set; }
    }
}
