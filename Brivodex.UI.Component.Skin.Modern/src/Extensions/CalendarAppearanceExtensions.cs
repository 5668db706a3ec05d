/*
 * Extension methods that copy colours and fonts from an ISkinPalette and ISkinFont onto DevExpress
 * calendar appearances. One styles a single editor button's hovered and pressed states; the other
 * styles the calendar header, weekday row, each day-cell state and the navigation buttons. Neither
 * reads existing values, so calling them again simply reapplies the same settings. Every
 * assignment is paired with its Use flag, because DevExpress ignores an appearance's ForeColor or
 * Font unless UseForeColor or UseFont is set.
 */
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Repository;
using VALNEVIK.Brivodex.UI.Framework.Skin;
using System.Drawing;

namespace Brivodex.UI.Component.Skin.Modern.Extensions
{
	public static class CalendarAppearanceExtensions
	{
		/// <summary>
		/// Only the hovered and pressed appearances are touched; the button's normal appearance
		/// keeps whatever it already had.
		/// </summary>
		public static void UpdateButtonAppearances(this EditorButtonObjectInfoArgs buttonObject,
			ISkinPalette palette, ISkinFont font)
		{
			buttonObject.Button.AppearanceHovered.ForeColor = palette.BrandStrong;
			// The Font(prototype, style) constructor replaces the whole style with Underline, so a
			// bold Paragraph font would lose its bold here, and each call allocates a new Font.
			buttonObject.Button.AppearanceHovered.Font = new Font(font.Paragraph, FontStyle.Underline);
			buttonObject.Button.AppearanceHovered.Options.UseForeColor = true;
			buttonObject.Button.AppearanceHovered.Options.UseFont = true;

			buttonObject.Button.AppearancePressed.ForeColor = palette.BrandStronger;
			// Unlike the hover state, the pressed state uses the plain Paragraph font without
			// underline and the darker BrandStronger colour.
			buttonObject.Button.AppearancePressed.Font = font.Paragraph;
			buttonObject.Button.AppearancePressed.Options.UseForeColor = true;
			buttonObject.Button.AppearancePressed.Options.UseFont = true;
		}

		public static void UpdateCalendarAppearances(this CalendarAppearances appearance, ISkinPalette palette,
			ISkinFont font)
		{
			appearance.Header.ForeColor = palette.NeutralStronger;
			appearance.Header.Font = font.Paragraph;
			appearance.Header.Options.UseForeColor = true;
			appearance.Header.Options.UseFont = true;

			appearance.WeekDay.ForeColor = palette.NeutralStronger;
			appearance.WeekDay.Font = font.H4;
			appearance.WeekDay.Options.UseForeColor = true;
			appearance.WeekDay.Options.UseFont = true;

			appearance.DayCell.ForeColor = palette.NeutralStronger;
			appearance.DayCell.Font = font.Paragraph;
			appearance.DayCell.Options.UseForeColor = true;
			appearance.DayCell.Options.UseFont = true;

			// Inactive days get NeutralBase instead of the NeutralStronger used for the other day
			// text.
			appearance.DayCellInactive.ForeColor = palette.NeutralBase;
			appearance.DayCellInactive.Font = font.Paragraph;
			appearance.DayCellInactive.Options.UseForeColor = true;
			appearance.DayCellInactive.Options.UseFont = true;

			// Selected and pressed cells share the same white-on-BrandStrong colours.
			appearance.DayCellSelected.ForeColor = palette.White;
			appearance.DayCellSelected.BackColor = palette.BrandStrong;
			appearance.DayCellSelected.Font = font.Paragraph;
			appearance.DayCellSelected.Options.UseForeColor = true;
			appearance.DayCellSelected.Options.UseFont = true;

			appearance.DayCellHighlighted.ForeColor = palette.NeutralStronger;
			appearance.DayCellHighlighted.BackColor = palette.NeutralWeaker;
			appearance.DayCellHighlighted.Font = font.Paragraph;
			appearance.DayCellHighlighted.Options.UseForeColor = true;
			appearance.DayCellHighlighted.Options.UseFont = true;

			// Today's cell keeps the normal text colour and is marked only by a BrandWeaker
			// background.
			appearance.DayCellToday.ForeColor = palette.NeutralStronger;
			appearance.DayCellToday.BackColor = palette.BrandWeaker;
			appearance.DayCellToday.Font = font.Paragraph;
			appearance.DayCellToday.Options.UseForeColor = true;
			appearance.DayCellToday.Options.UseFont = true;

			appearance.DayCellPressed.ForeColor = palette.White;
			appearance.DayCellPressed.BackColor = palette.BrandStrong;
			appearance.DayCellPressed.Font = font.Paragraph;
			appearance.DayCellPressed.Options.UseForeColor = true;
			appearance.DayCellPressed.Options.UseFont = true;

			// Highlighted and pressed calendar buttons both get an underlined BrandStrong font, so
			// pressing does not change the colour, unlike the editor-button states above.
			appearance.ButtonHighlighted.ForeColor = palette.BrandStrong;
			appearance.ButtonHighlighted.Font = new Font(font.Paragraph, FontStyle.Underline);
			appearance.ButtonHighlighted.Options.UseForeColor = true;
			appearance.ButtonHighlighted.Options.UseFont = true;

			appearance.ButtonPressed.ForeColor = palette.BrandStrong;
			appearance.ButtonPressed.Font = new Font(font.Paragraph, FontStyle.Underline);
			appearance.ButtonPressed.Options.UseForeColor = true;
			appearance.ButtonPressed.Options.UseFont = true;

			// The resting button shares the BrandStrong colour without underline, so hovering or
			// pressing only adds the underline.
			appearance.Button.ForeColor = palette.BrandStrong;
			appearance.Button.Font = font.Paragraph;
			appearance.Button.Options.UseForeColor = true;
			appearance.Button.Options.UseFont = true;
		}
	}
}
