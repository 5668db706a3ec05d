/*
 * Gives the Modern skin fixed colours; each property is created once per instance and never
 * changes.
 */
using System.Drawing;

namespace VALNEVIK.Brivodex.UI.Framework.Skin
{
    /// <summary>
    /// The colours of the Modern skin.
    /// </summary>
    public class ModernSkinPalette : ISkinPalette
    {
        public Color BrandStrong { get; } = Color.FromArgb(0, 102, 204);
        public Color BrandStronger { get; } = Color.FromArgb(0, 76, 153);
        public Color BrandWeaker { get; } = Color.FromArgb(214, 232, 250);
        public Color BrandStrongDisabled { get; } = Color.FromArgb(153, 194, 235);
        /// <summary>
        /// An alpha of 128 out of 255 makes this BrandStrong's colour about half opaque.
        /// </summary>
        public Color BrandStrongTransparency { get; } = Color.FromArgb(128, 0, 102, 204);
        /// <summary>
        /// The neutrals get lighter step by step, from 31,31,31 at Strongest to 245,247,249 at
        /// Weakest.
        /// </summary>
        public Color NeutralStrongest { get; } = Color.FromArgb(31, 31, 31);
        public Color NeutralStrongestDisabled { get; } = Color.FromArgb(158, 158, 158);
        public Color NeutralStronger { get; } = Color.FromArgb(51, 58, 64);
        public Color NeutralStrong { get; } = Color.FromArgb(92, 102, 112);
        public Color NeutralBase { get; } = Color.FromArgb(138, 148, 158);
        public Color NeutralWeak { get; } = Color.FromArgb(200, 206, 212);
        public Color NeutralWeaker { get; } = Color.FromArgb(228, 232, 236);
        public Color NeutralWeakest { get; } = Color.FromArgb(245, 247, 249);
        public Color NeutralWeakestAlt { get; } = Color.FromArgb(238, 241, 244);
        /// <summary>
        /// White, Black and Transparent pass on the system colours unchanged.
        /// </summary>
        public Color White { get; } = Color.White;
        public Color Black { get; } = Color.Black;
        public Color Transparent { get; } = Color.Transparent;
        /// <summary>
        /// The warning, info, danger and success families each pair a strong tone with a very light
        /// background tint.
        /// </summary>
        public Color WarningStrong { get; } = Color.FromArgb(224, 160, 0);
        public Color WarningWeaker { get; } = Color.FromArgb(251, 227, 160);
        public Color WarningWeakest { get; } = Color.FromArgb(255, 246, 219);
        public Color InfoStrong { get; } = Color.FromArgb(31, 120, 209);
        public Color InfoWeakest { get; } = Color.FromArgb(230, 241, 252);
        public Color DangerStrong { get; } = Color.FromArgb(208, 52, 44);
        public Color DangerWeakest { get; } = Color.FromArgb(253, 236, 234);
        public Color SuccessWeakest { get; } = Color.FromArgb(231, 246, 236);
    }
}
