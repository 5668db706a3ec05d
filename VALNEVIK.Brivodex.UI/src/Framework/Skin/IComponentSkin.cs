using System;

namespace VALNEVIK.Brivodex.UI.Framework.Skin
{
    /// <summary>
    /// A skin of one component type, as the skin manager sees it.
    /// </summary>
    public interface IComponentSkin
    {
        Type ComponentType { get; }
        void Apply(object component, EventArgs e);
    }
}
