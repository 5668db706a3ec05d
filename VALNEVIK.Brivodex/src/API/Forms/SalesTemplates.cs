/*
 * Fixed holder for the templates of each engine, built once in the constructor.
 */
using System.Collections.Generic;
using System.Linq;

namespace VALNEVIK.Brivodex.API.Forms
{
    public class SalesTemplates : ISalesTemplates
    {
        public SalesTemplates(IEnumerable<ITemplateDetails> templates, IEnumerable<IArlTemplateDetails> arlTemplates)
        {
            // ToList copies both sequences at construction, so later changes to the sources are
            // not seen and a null argument throws.
            Templates = templates.ToList();
            ArlTemplates = arlTemplates.ToList();
        }

        public IEnumerable<ITemplateDetails> Templates { get; }

        public IEnumerable<IArlTemplateDetails> ArlTemplates { get; }
    }
}
