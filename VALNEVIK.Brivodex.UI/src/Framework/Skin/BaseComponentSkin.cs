/*
 * Builds a skin's style descriptor for components of type T on the first Apply and reuses it for
 * every later call. Palette and fonts are read from the skin manager at each access.
 */
using System;

namespace VALNEVIK.Brivodex.UI.Framework.Skin
{
    /// <summary>
    /// The skin of components of type T; its rules are made once and kept.
    /// </summary>
    public abstract class BaseComponentSkin<T> : IComponentSkin where T : class
    {
        private IStyleDescriptor<T> _descriptor;

        protected BaseComponentSkin(ISkinManager skinManager)
        {
            SkinManager = skinManager;
        }

        protected ISkinManager SkinManager { get; }
        protected ISkinPalette SkinPalette => SkinManager.SkinPalette;
        protected ISkinFont SkinFont => SkinManager.SkinFont;
        public Type ComponentType => typeof(T);

        protected abstract IStyleDescriptor<T> CreateDescriptor();

        /// <summary>
        /// The cast throws InvalidCastException for a component that is not a T. A null component
        /// reaches the descriptor as null.
        /// </summary>
        public void Apply(object component, EventArgs e)
        {
            (_descriptor ?? (_descriptor = CreateDescriptor())).Apply((T)component, e);
        }
    }
}
