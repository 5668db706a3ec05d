/*
 * Configures the date-edit repository item once for the modern skin. Animated content changes and
 * holiday highlighting are turned off, and calendar cells are 34 by 34. The dropdown gets neutral
 * background and border colors, and UpdateCalendarAppearances passes the palette and fonts on to
 * the calendar's own appearances.
 */
using VALNEVIK.Brivodex.UI.Controls.External;
using VALNEVIK.Brivodex.UI.Framework.Skin;
using DevExpress.XtraEditors;
using Brivodex.UI.Component.Skin.Modern.Extensions;

namespace Brivodex.UI.Component.Skin.Modern.External
{
    public class ExtRepositoryItemDateEditModern : BaseComponentSkin<RepositoryItemExtDateEdit>
    {
        public ExtRepositoryItemDateEditModern(ISkinManager skinManager)
            : base(skinManager)
        {
        }

        protected override IStyleDescriptor<RepositoryItemExtDateEdit> CreateDescriptor()
        {
            return new StyleDescriptor<RepositoryItemExtDateEdit>().Once(
                p =>
                {
                    p.AllowAnimatedContentChange = false;
                    p.HighlightHolidays = false;
                    p.CellSize = new System.Drawing.Size(34, 34);
                    p.AppearanceDropDown.BackColor = SkinPalette.NeutralWeakest;
                    p.AppearanceDropDown.BorderColor = SkinPalette.NeutralWeak;

                    p.AppearanceCalendar.UpdateCalendarAppearances(SkinPalette, SkinFont);
                });
        }
    }
}
