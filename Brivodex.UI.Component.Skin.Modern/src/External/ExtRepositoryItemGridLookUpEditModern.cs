/*
 * Styles the grid lookup repository item once. It sets TurnOnNewSkin and gives the item a white
 * background, NeutralStronger text and the paragraph font, each with its Use option enabled. It
 * also aligns the item's look-and-feel with the current skin.
 */
using DevExpress.XtraEditors.Repository;
using VALNEVIK.Brivodex.UI.Controls.External;
using VALNEVIK.Brivodex.UI.Framework.Skin;

namespace Brivodex.UI.Component.Skin.Modern.External
{
    public class ExtRepositoryItemGridLookUpEditModern : BaseComponentSkin<ExtRepositoryItemGridLookUpEdit>
    {
        public ExtRepositoryItemGridLookUpEditModern(ISkinManager skinManager) : base(skinManager) { }

        protected override IStyleDescriptor<ExtRepositoryItemGridLookUpEdit> CreateDescriptor()
        {
            return new StyleDescriptor<ExtRepositoryItemGridLookUpEdit>().Once(p =>
            {
                p.TurnOnNewSkin = true;
                p.Appearance.Options.UseBackColor = true;
                p.Appearance.BackColor = SkinPalette.White;
                p.Appearance.Options.UseForeColor = true;
                p.Appearance.ForeColor = SkinPalette.NeutralStronger;
                // The skin style name is the ToString text of SkinManager.CurrentSkin at the
                // moment this setup runs.
                p.LookAndFeel.SetSkinStyle(SkinManager.CurrentSkin.ToString());
                p.Appearance.Options.UseFont = true;
                p.Appearance.Font = SkinFont.Paragraph;
            });
        }
    }
}
