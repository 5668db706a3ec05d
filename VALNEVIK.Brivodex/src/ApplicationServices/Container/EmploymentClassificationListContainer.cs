/*
 * Implements the employment classification list container as a holder of a settable sequence of
 * classification summary entities.
 */
using System.Collections.Generic;
using VALNEVIK.Brivodex.ApplicationServices.Container.API;
using VALNEVIK.Brivodex.Presentation.API.PresentationEntities;

namespace VALNEVIK.Brivodex.ApplicationServices.Container
{
    public class EmploymentClassificationListContainer : IEmploymentClassificationListContainer
    {
        public IEnumerable<IEmploymentClassificationSummary> EmploymentClassifications { get; set; }
    }
}
