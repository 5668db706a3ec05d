using System;

namespace VALNEVIK.Brivodex.API.Forms
{
    /// <summary>
    /// A template offered for choice. Two entries with the same name are the same template.
    /// </summary>
    public class SelectableTemplate : ISelectableTemplate
    {
        public SelectableTemplate(string name, bool selected)
        {
            Name = name;
            Selected = selected;
        }

        public string Name { get; }

        public bool Selected { get; }

        public override bool Equals(object obj)
        {
            return obj is SelectableTemplate other && string.Equals(Name, other.Name, StringComparison.Ordinal);
        }

        public override int GetHashCode()
        {
            return Name?.GetHashCode() ?? 0;
        }
    }
}
