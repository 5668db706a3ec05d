/*
 * Declares the named colours every skin supplies: brand tones, a neutral scale, and warning, info,
 * danger and success tones, all read-only.
 */
using System.Drawing;

namespace VALNEVIK.Brivodex.UI.Framework.Skin
{
    /// <summary>
    /// The colours of a skin.
    /// </summary>
    public interface ISkinPalette
    {
        Color BrandStrong { get; }
        Color BrandStronger { get; }
        Color BrandWeaker { get; }
        Color BrandStrongDisabled { get; }
        Color BrandStrongTransparency { get; }
        /// <summary>
        /// The neutral scale runs from Strongest through Base to Weakest, with Disabled and Alt
        /// variants beside it.
        /// </summary>
        Color NeutralStrongest { get; }
        Color NeutralStrongestDisabled { get; }
        Color NeutralStronger { get; }
        Color NeutralStrong { get; }
        Color NeutralBase { get; }
        Color NeutralWeak { get; }
        Color NeutralWeaker { get; }
        Color NeutralWeakest { get; }
        Color NeutralWeakestAlt { get; }
        Color White { get; }
        Color Black { get; }
        Color Transparent { get; }
        Color WarningStrong { get; }
        Color WarningWeaker { get; }
        Color WarningWeakest { get; }
        Color InfoStrong { get; }
        Color InfoWeakest { get; }
        Color DangerStrong { get; }
        Color DangerWeakest { get; }
        Color SuccessWeakest { get; }
    }
}
