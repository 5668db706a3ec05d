/*
 * Modern skin for the command centre form. One setup block sets white backgrounds, the header font
 * and height, button widths and paddings, and turns on the refresh button and separator. It also
 * hides the header border and replaces the search editor's buttons with a single left-side
 * dashboard glyph. It defines no state rules.
 */
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using VALNEVIK.Brivodex.UI.Framework.Skin;
using VALNEVIK.Brivodex.UI.Forms.CommandCentre;

namespace Brivodex.UI.Component.Skin.Modern.Form.CommandCentre
{
    /// <summary>
    /// The type is fully qualified because, inside this namespace, the name CommandCentre resolves
    /// to the enclosing namespace rather than the form class.
    /// </summary>
    public class CommandCentreModern : BaseComponentSkin<VALNEVIK.Brivodex.UI.Forms.CommandCentre.CommandCentre>
    {
        public CommandCentreModern(ISkinManager skinManager) : base(skinManager) { }

        protected override IStyleDescriptor<VALNEVIK.Brivodex.UI.Forms.CommandCentre.CommandCentre> CreateDescriptor()
        {
            return new StyleDescriptor<VALNEVIK.Brivodex.UI.Forms.CommandCentre.CommandCentre>()
                .Once(p =>
                {
                    p.Centralized = true;
                    p.Appearance.BackColor = SkinPalette.White;
                    p.Appearance.BackColor2 = SkinPalette.White;
                    p.GroupPanelBackColor = SkinPalette.NeutralWeakest;

                    p.CompanyNameFont = SkinFont.H1;
                    p.CompanyNameForeColor = SkinPalette.NeutralStrongest;
                    p.CommandCentreHeaderHeight = 64;
                    p.BottomBackColor = SkinPalette.White;

                    p.CompanyNameTextAlign = VertAlignment.Top;

                    p.HelpButtonSize = Variables.HelpButtonSize;
                    p.HelpButtonBorder = BorderStyles.Default;
                    p.CenterDockStyle = DockStyle.Fill;
                    p.TransactionButtonWidth = 170;
                    p.BusinessInsightButtonWidth = 170;
                    p.CentrePanelPadding = new Padding(0, 0, 0, 0);
                    p.EmailButtonPadding = new Padding(16, 0, 16, 0);
                    p.MaximizedFillColor = SkinPalette.White;
                    // Clearing before the Add below leaves the collection holding just the new
                    // glyph button, so a second run of this block does not stack duplicates.
                    p.RepositoryItemButtonEditSearchIconButtons.Clear();

                    p.RefreshButtonIcon = "\uF13D";
                    p.RefreshButtonMargin = new Padding(0, 3, 0, 0);
                    p.RefreshButtonVisible = true;

                    p.SeparatorVisible = true;
                    // The value is derived from RefreshButtonHeight, which this block does not
                    // set; a height of 30 gives a separator of 27.
                    p.SeparatorHeight = p.RefreshButtonHeight - 3;
                    p.SeparatorMargin = new Padding(0, 4, 0, 0);

                    p.HeaderBorderVisible = false;

                    var editorButton = new EditorButton(ButtonPredefines.Glyph);
                    editorButton.ImageOptions.Image = FontIcons.CreateImageFromText(IconType.Dashboard, SkinFont.Icons, SkinPalette.NeutralStronger, 0, 0);
                    editorButton.IsLeft = true;
                    // Transparent normal and hovered backgrounds let the glyph show without a
                    // button face.
                    editorButton.Appearance.BackColor = SkinPalette.Transparent;
                    editorButton.AppearanceHovered.BackColor = SkinPalette.Transparent;

                    p.RepositoryItemButtonEditSearchIconButtons.Add(editorButton);
                });
        }
    }
}
