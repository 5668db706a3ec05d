using System;

namespace VALNEVIK.Brivodex.UI.Framework.Skin
{
    /// <summary>
    /// The style rules of a component skin.
    /// </summary>
    public interface IStyleDescriptor<in T>
    {
        /// <summary>
        /// Runs the rules in the order they were added.
        /// </summary>
        void Apply(T component, EventArgs e);
    }
}
