/*
 * Styles repository button-edit items for the modern skin. The editor gets a simple border and its
 * embedded buttons get none. Text uses NeutralStronger in the paragraph font. The UseForeColor and
 * UseFont flags are set so these appearance values override the defaults.
 */
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using VALNEVIK.Brivodex.UI.Controls.External;
using VALNEVIK.Brivodex.UI.Framework.Skin;

namespace Brivodex.UI.Component.Skin.Modern.External
{
    public class ExtRepositoryItemButtonEditModern : BaseComponentSkin<ExtRepositoryItemButtonEdit>
    {
        public ExtRepositoryItemButtonEditModern(ISkinManager skinManager) : base(skinManager) { }

        protected override IStyleDescriptor<ExtRepositoryItemButtonEdit> CreateDescriptor()
        {
            return new StyleDescriptor<ExtRepositoryItemButtonEdit>()
                .Once(_ =>
                {
                    _.Appearance.ForeColor = SkinPalette.NeutralStronger;
                    _.BorderStyle = BorderStyles.Simple;
                    _.Appearance.Options.UseForeColor = true;
                    _.Appearance.Font = SkinFont.Paragraph;
                    _.Appearance.Options.UseFont = true;
                    _.ButtonsStyle = BorderStyles.NoBorder;
                });
        }
    }
}
