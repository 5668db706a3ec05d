/*
 * Styles the date-edit popup. The drop-down gets a NeutralWeakest background and a NeutralWeak
 * border. The owning editor's calendar appearance is then updated between BeginInit and EndInit on
 * its properties. OwnerEdit must be a DateEdit, because it is cast to that type directly.
 */
using VALNEVIK.Brivodex.UI.Controls.External;
using VALNEVIK.Brivodex.UI.Framework.Skin;
using Brivodex.UI.Component.Skin.Modern.Extensions;

namespace Brivodex.UI.Component.Skin.Modern.External
{
    public class ExtPopupDateEditFormModern : BaseComponentSkin<ExtPopupDateEditForm>
    {
        public ExtPopupDateEditFormModern(ISkinManager skinManager) : base(skinManager) { }

        protected override IStyleDescriptor<ExtPopupDateEditForm> CreateDescriptor()
        {
            var style = new StyleDescriptor<ExtPopupDateEditForm>();
            style.Once(_ =>
                {
                    _.AppearanceDropDown.BackColor = SkinPalette.NeutralWeakest; 
                    _.AppearanceDropDown.BorderColor = SkinPalette.NeutralWeak;
                    ((DevExpress.XtraEditors.DateEdit)(_.OwnerEdit)).Properties.BeginInit();
                    ((DevExpress.XtraEditors.DateEdit)(_.OwnerEdit)).Properties.AppearanceCalendar.UpdateCalendarAppearances(SkinPalette, SkinFont);
                    ((DevExpress.XtraEditors.DateEdit)(_.OwnerEdit)).Properties.EndInit();
                });

            return style;
        }
    }
}
