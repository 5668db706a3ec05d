using System.Collections.Generic;

namespace VALNEVIK.Brivodex.API.Forms
{
    /// <summary>
    /// The templates that sales can be printed on, from each engine.
    /// </summary>
    public interface ISalesTemplates
    {
        IEnumerable<ITemplateDetails> Templates { get; }

        IEnumerable<IArlTemplateDetails> ArlTemplates { get; }
    }
}
