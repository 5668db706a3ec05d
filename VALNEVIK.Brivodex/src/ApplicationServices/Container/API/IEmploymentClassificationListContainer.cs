/*
 * Container whose only member is a settable sequence of employment classification summaries.
 */
using System.Collections.Generic;
using VALNEVIK.Brivodex.API.Core;
using VALNEVIK.Brivodex.Presentation.API.PresentationEntities;

namespace VALNEVIK.Brivodex.ApplicationServices.Container.API
{
    public interface IEmploymentClassificationListContainer : IObjectContainer
    {
        IEnumerable<IEmploymentClassificationSummary> EmploymentClassifications { get; set; }
    }
}
