using System.Collections.Generic;

namespace VALNEVIK.Brivodex.UI.API.Utilities
{
    /// <summary>
    /// The title and text fragments of one field's hover help.
    /// </summary>
    public class HoverHelp
    {
        public HoverHelp(string helpTitle, params string[] helpText)
        {
            HelpTitle = helpTitle;
            HelpText = helpText;
        }

        public string HelpTitle { get; }

        public IEnumerable<string> HelpText { get; }
    }
}
