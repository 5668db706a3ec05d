/*
 * Checks that the Modern skin gives the product's DevExpress controls and forms their sizes,
 * colours, fonts and layouts, and that those looks follow the control's state. Each test builds a
 * control or form and passes it through Skins.Skinned, which calls SkinManager.ApplySkin and
 * returns the same object. State changes are then driven with Skins.Raise, which calls protected
 * Control handlers such as OnMouseEnter by reflection. Expected colours and fonts are read from
 * the same manager's palette and font set, so the tests check which palette slot or font instance
 * is used, not concrete colour values. Most tests that open a popup close it in a finally block,
 * so it is closed even when an assertion fails.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Brivodex.UI.Component.Skin;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Popup;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using VALNEVIK.Brivodex.UI.Controls.Custom.Border;
using VALNEVIK.Brivodex.UI.Controls.Extensions;
using VALNEVIK.Brivodex.UI.Controls.External;
using VALNEVIK.Brivodex.UI.Forms.Banking;
using VALNEVIK.Brivodex.UI.Forms.BaseForms;
using VALNEVIK.Brivodex.UI.Forms.Controls;
using VALNEVIK.Brivodex.UI.Forms.Properties;
using VALNEVIK.Brivodex.UI.Forms.Purchases;
using VALNEVIK.Brivodex.UI.API.Enums;
using VALNEVIK.Brivodex.UI.Framework.Enums;
using Xunit;

namespace Brivodex.Tests.Part001
{
    /// <summary>
    /// The skins of the DevExpress-based product controls and forms.
    /// </summary>
    [Collection("Part001")]
    public class DevExpressSkinTests
    {
        /// <summary>
        /// Data item for the grid tests; a column whose FieldName is "Item" binds to the Item
        /// property by name.
        /// </summary>
        public class Row
        {
            public string Item { get; set; }
        }

        /// <summary>
        /// The three cases cover a plain input, a mandatory input and a read-only input; mandatory
        /// together with read-only is not exercised.
        /// </summary>
        [Theory]
        [InlineData(false, false)]
        [InlineData(true, false)]
        [InlineData(false, true)]
        public void Text_inputs_are_styled_by_state_unless_mandatory_and_lose_their_frame_when_read_only(bool mandatory, bool readOnly)
        {
            // IsMandatory and ReadOnly are set before skinning, so the skin sees them when it is
            // applied.
            var edit = new ExtTextEdit { IsMandatory = mandatory, Properties = { ReadOnly = readOnly } };
            // The colour from before skinning is kept so the mandatory case can check that the
            // skin left the background untouched.
            var before = edit.BackColor;
            Skins.Skinned(edit);

            Assert.Equal(32, edit.Height);
            Assert.Equal(Skins.Palette.NeutralStronger, edit.ForeColor);
            // Read-only inputs return early, so hover is only checked for editable inputs.
            if (readOnly)
            {
                Assert.Equal(BorderStyles.NoBorder, edit.BorderStyle);
                Assert.Equal(Skins.Palette.Transparent, edit.BackColor);
                return;
            }
            // Example: mandatory = true expects the untouched colour, and mandatory = false
            // expects NeutralWeakest, the idle fill.
            Assert.Equal(mandatory ? before : Skins.Palette.NeutralWeakest, edit.BackColor);

            // With no event args, Raise picks the OnMouseEnter(EventArgs) overload and passes
            // EventArgs.Empty.
            Skins.Raise(edit, "OnMouseEnter");

            // The state is compared by its string name.
            Assert.Equal("Hover", edit.CurrentState.ToString());
            // On hover a plain input moves from NeutralWeakest to NeutralWeaker, while a mandatory
            // input keeps its own colour.
            Assert.Equal(mandatory ? before : Skins.Palette.NeutralWeaker, edit.BackColor);
        }

        /// <summary>
        /// Only the OnEnter and OnLeave handlers run here, without real focus, so the colour change
        /// depends on those handlers alone.
        /// </summary>
        [Fact]
        public void Inputs_show_their_focus_from_enter_to_leave()
        {
            var edit = Skins.Skinned(new ExtTextEdit());

            Skins.Raise(edit, "OnEnter");
            // While entered the input is White, and after leaving it returns to the idle
            // NeutralWeakest.
            Assert.Equal(Skins.Palette.White, edit.BackColor);

            Skins.Raise(edit, "OnLeave");
            Assert.Equal(Skins.Palette.NeutralWeakest, edit.BackColor);
        }

        [Fact]
        public void A_narrow_combo_box_becomes_a_chevron_and_disabled_inputs_hide_their_buttons()
        {
            // A 20-wide combo is widened to 21 and expected to carry exactly one button, and that
            // button has an image.
            var chevron = Skins.Skinned(new ExtComboBox { Width = 20 });
            Assert.Equal(21, chevron.Width);
            Assert.NotNull(Assert.Single(chevron.Properties.Buttons).ImageOptions.Image);
            var combo = Skins.Skinned(new ExtComboBox { Width = 120 });

            // Enabled is changed after skinning, so the test expects the skin to react to the
            // change and not only to the state at the time it was applied.
            combo.Enabled = false;

            Assert.False(combo.Properties.Buttons.Single().Visible);
        }

        /// <summary>
        /// Palette colours cannot be attribute arguments, so each case names an ISkinPalette
        /// property that is then read by reflection.
        /// </summary>
        [Theory]
        [InlineData(ButtonClass.Primary, "White")]
        [InlineData(ButtonClass.Secondary, "NeutralStrongest")]
        [InlineData(ButtonClass.Text, "BrandStrong")]
        public void Buttons_take_the_text_colour_of_their_class(ButtonClass buttonClass, string colour)
        {
            var button = Skins.Skinned(new ExtSimpleButton { ButtonClass = buttonClass, Text = "Save" });

            // A misspelt colour name makes GetProperty return null, and the test then fails with a
            // NullReferenceException rather than an assertion message.
            Assert.Equal(typeof(VALNEVIK.Brivodex.UI.Framework.Skin.ISkinPalette).GetProperty(colour).GetValue(Skins.Palette), button.ForeColor);
            Assert.Equal(32, button.Height);
        }

        [Fact]
        public void Text_buttons_are_underlined_while_hot()
        {
            // Only the Text class is checked for underline; the other classes appear in the
            // previous test.
            var button = Skins.Skinned(new ExtSimpleButton { ButtonClass = ButtonClass.Text, Text = "Open" });

            Skins.Raise(button, "OnMouseEnter");
            // Underline is on while the mouse is over the button and off after it leaves, and the
            // text colour returns to BrandStrong.
            Assert.True(button.Font.Underline);

            Skins.Raise(button, "OnMouseLeave");
            Assert.False(button.Font.Underline);
            Assert.Equal(Skins.Palette.BrandStrong, button.ForeColor);
        }

        [Fact]
        public void Primary_drop_down_buttons_fill_their_background_by_state()
        {
            var button = Skins.Skinned(new ExtDropDownButton { ButtonClass = DropDownButtonClass.Primary, Text = "Print" });
            // Same checks that the skin hands out the shared H3 font instance, not a copy.
            Assert.Same(Skins.Font.H3, button.Font);
            Assert.Equal(DropDownArrowStyle.Hide, button.DropDownArrowStyle);

            // Hover fills the button with BrandStrong, and pressing it deepens the fill to
            // BrandStronger.
            Skins.Raise(button, "OnMouseEnter");
            Assert.Equal(Skins.Palette.BrandStrong, button.BackgroundColor);

            // Passing MouseEventArgs makes Raise pick the OnMouseDown(MouseEventArgs) overload;
            // (2, 2) lies inside the button.
            Skins.Raise(button, "OnMouseDown", Skins.Click(2, 2));
            Assert.Equal(Skins.Palette.BrandStronger, button.BackgroundColor);
        }

        [Fact]
        public void The_grid_view_takes_row_looks_drill_down_icons_and_cell_editing_colours()
        {
            var view = new ExtGridView();
            var item = new GridColumn { FieldName = "Item", Caption = "Item" };
            view.Columns.Add(item);
            // The drill-down column is added by the test, so each row gets a value in it.
            view.Columns.Add(view.DrillDownColumn);
            // The grid is skinned only after its view, data and a non-zero size are set.
            var grid = Skins.Skinned(new GridControl { MainView = view, DataSource = new[] { new Row { Item = "Paper" } }, Size = new Size(300, 200) });

            Assert.Equal(24, view.RowHeight);
            Assert.Equal(Skins.Palette.BrandWeaker, view.Appearance.FocusedRow.BackColor);
            Assert.Equal(40, view.FilterPanelHeight);
            // While drill-down is enabled the cell holds an Image other than the shared
            // EmptyBitmap; once disabled, the same cell returns EmptyBitmap itself.
            Assert.NotSame(ExtGridView.EmptyBitmap, Assert.IsAssignableFrom<Image>(view.GetRowCellValue(0, view.DrillDownColumn)));
            Assert.Equal(24, view.DrillDownColumn.Width);
            view.DrillDownEnabled = false;
            Assert.Same(ExtGridView.EmptyBitmap, view.GetRowCellValue(0, view.DrillDownColumn));

            // Focusing the Item column and showing the editor puts an in-place TextEdit among the
            // grid's child controls, and it is expected to be White like an entered input.
            view.FocusedColumn = item;
            view.ShowEditor();

            Assert.Equal(Skins.Palette.White, grid.Controls.OfType<TextEdit>().Single().BackColor);
        }

        /// <summary>
        /// The grid is not skinned here; the test checks only where the focus goes.
        /// </summary>
        [Fact]
        public void Cell_editors_take_the_focus_in_their_text_box()
        {
            var view = new ExtGridView();
            view.Columns.Add(new GridColumn { FieldName = "Item", Caption = "Item" });
            var grid = new GridControl { MainView = view, DataSource = new[] { new Row { Item = "Paper" } }, Dock = DockStyle.Fill };
            using (var host = new Form { Controls = { grid } })
            {
                // WinForms gives focus only to a visible control, so the host form is shown before
                // the editor opens; the using block disposes the form afterwards.
                host.Show();
                view.ShowEditor();

                // Focus is expected on the inner TextBox of the cell editor, not on the TextEdit
                // itself.
                Assert.True(grid.Controls.OfType<TextEdit>().Single().Controls.OfType<TextBox>().Single().Focused);
            }
        }

        [Fact]
        public void A_job_picked_in_the_lookup_shows_by_the_display_member_the_screen_sets()
        {
            var form = Skins.Skinned(new EnterPurchases());
            // The lookup is searched one level below the form's direct children, and Single
            // requires exactly one at that depth.
            var lookUp = form.Controls.Cast<Control>().SelectMany(c => c.Controls.OfType<ExtGridLookUpEdit>()).Single();
            // The first line of the lookup's data source is the entry the click should pick.
            var job = ((EnterPurchases.PurchaseLine[])lookUp.Properties.DataSource)[0];
            lookUp.ShowPopup();

            // y is the column header height plus 2, just below the header and so in the first data
            // row; with a 20-pixel header the click lands at (2, 22).
            Skins.Raise(((PopupGridLookUpEditForm)lookUp.PopupForm).Grid, "OnMouseClick", Skins.Click(2, lookUp.Properties.View.ColumnPanelRowHeight + 2));

            // EditValue is expected to be the picked object itself, while the text shows its Item
            // value.
            Assert.Same(job, lookUp.EditValue);
            Assert.Equal(job.Item, lookUp.Text);
        }

        [Fact]
        public void Lookup_popups_of_a_repository_view_get_a_separator_and_buttons_laid_out_right_to_left()
        {
            // The repository view is skinned before the lookup is added, so the later assertions
            // show the skin also reaching controls added afterwards.
            var view = Skins.Skinned(new BaseViewWithRepository());
            var lookUp = new ExtGridLookUpEdit { Width = 200 };
            view.Controls.Add(lookUp);
            Assert.Equal(17, view.SkinOffset);
            Assert.True(((ExtRepositoryItemGridLookUpEdit)lookUp.Properties).TurnOnNewSkin);
            Assert.Equal(24, lookUp.Properties.View.RowHeight);
            try
            {
                // The popup's layout is checked only after ShowPopup builds it.
                lookUp.ShowPopup();
                var popup = (PopupGridLookUpEditForm)lookUp.PopupForm;

                Assert.True(popup.Controls.ContainsKey("separator1"));
                Assert.True(popup.TryGetButtonByName("btnRefresh", out var refresh));
                // The refresh button shows the manager's search icon text rather than an image.
                Assert.Equal(Skins.Manager.ToolLayoutIcons.SearchIcon, refresh.Text);
                Assert.True(popup.TryGetButtonByName("btnNew", out var add));
                Assert.Equal(ButtonClass.Primary, add.ButtonClass);
                Assert.True(popup.TryGetButtonByName("btnUse", out var use));
                // Left to right the order must be add, use, refresh, so refresh sits at the right
                // and the others are placed leftwards from it.
                Assert.True(add.Right < use.Left && use.Right < refresh.Left);
                // Every button must lie wholly inside the popup, and the grid must end above the
                // button row.
                Assert.All(new[] { add, use, refresh }, b => Assert.InRange(b.Left, 0, popup.Width - b.Width));
                Assert.True(popup.Grid.Bottom <= refresh.Top);
            }
            finally
            {
                // ClosePopup runs even after a failed assertion.
                lookUp.ClosePopup();
            }
        }

        [Fact]
        public void Find_panels_size_their_edit_and_follow_its_state()
        {
            var find = Skins.Skinned(new ExtGridFindControl());
            // The find edit keeps at least the 32-pixel input height, and the clear button is 32
            // by 32.
            Assert.Equal(32, find.FindEdit.MinimumSize.Height);
            Assert.Equal(new Size(32, 32), find.ClearButtonSize);
            Assert.Equal(Skins.Palette.NeutralWeakest, find.FindEdit.BackColor);

            // The find edit follows the same hover colours as an ordinary input, from
            // NeutralWeakest to NeutralWeaker.
            Skins.Raise(find.FindEdit, "OnMouseEnter");

            Assert.Equal(Skins.Palette.NeutralWeaker, find.FindEdit.BackColor);

            find.FindEdit.Text = "Line";
            // Single requires the find panel to have exactly one SimpleButton, the clear button;
            // raising its OnClick must empty the text.
            Skins.Raise(find.Controls.OfType<SimpleButton>().Single(), "OnClick");

            Assert.Equal(string.Empty, find.FindEdit.Text);
        }

        [Fact]
        public void The_entity_lookup_drop_down_button_opens_the_list_and_a_click_on_an_entry_picks_it()
        {
            var lookup = Skins.Skinned(new BaseEntityComboBox { DataSource = new[] { new Row { Item = "Line 1" } } });
            // The ButtonEdit sits inside the lookup's first child control.
            var edit = lookup.Controls[0].Controls.OfType<ButtonEdit>().Single();
            // OnButtonClick is declared on ButtonEdit, not Control, so Skins.Raise cannot reach it
            // and it is invoked by reflection here; Assert.Single also requires exactly one
            // button.
            typeof(ButtonEdit).GetMethod("OnButtonClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(edit, new object[] { Assert.Single(edit.Properties.Buttons) });
            try
            {
                // The list's grid is found at a fixed depth inside the popup form.
                var grid = lookup.PopupForm.Controls[0].Controls[0].Controls.OfType<GridControl>().Single();
                // As in the purchase lookup test, a y of header height plus 2 hits the first row.
                Skins.Raise(grid, "OnMouseClick", Skins.Click(4, grid.MainView.ColumnPanelRowHeight + 2));

                Assert.Equal("Line 1", edit.Text);
                // Picking an entry closes the popup, so PopupForm is null; the null-conditional
                // close in finally covers both outcomes.
                Assert.Null(lookup.PopupForm);
            }
            finally
            {
                lookup.PopupForm?.Close();
            }
        }

        [Fact]
        public void The_date_popup_takes_the_calendar_look()
        {
            var edit = Skins.Skinned(new ExtDateEdit { DateTime = new DateTime(2024, 5, 14) });
            try
            {
                edit.ShowPopup();
                // IsType requires these exact product types, not subclasses.
                var popup = Assert.IsType<ExtPopupDateEditForm>(edit.PopupForm);
                var calendar = Assert.IsType<ExtPopupCalendarControl>(popup.Calendar);

                // The popup background, 34-pixel day cells, selected-day colour and underlined
                // hovered today button all come from the skin.
                Assert.Equal(Skins.Palette.NeutralWeakest, popup.AppearanceDropDown.BackColor);
                Assert.Equal(new Size(34, 34), calendar.CellSize);
                Assert.False(calendar.ShowWeekDaysSeperator);
                Assert.Equal(Skins.Palette.BrandStrong, edit.Properties.AppearanceCalendar.DayCellSelected.BackColor);
                Assert.True(calendar.Footer.TodayButtonInfo.Button.AppearanceHovered.Font.Underline);
            }
            finally
            {
                edit.ClosePopup();
            }
        }

        [Fact]
        public void A_date_put_in_by_the_calendar_is_the_date_edit_value_shown_as_a_date()
        {
            // No skin is applied; only the value conversion is checked.
            var edit = new ExtDateEdit { DateTime = new DateTime(2024, 5, 14) };

            edit.EditValue = new DateTime(2024, 5, 23);

            Assert.Equal(new DateTime(2024, 5, 23), edit.DateTime);
            // ToShortDateString follows the current culture, so the expected text matches whatever
            // culture the test runs under.
            Assert.Equal(new DateTime(2024, 5, 23).ToShortDateString(), edit.Text);
        }

        [Fact]
        public void Bar_edit_items_are_inset_when_drawn_and_when_clicked()
        {
            var host = new Form();
            // The bar manager needs a host form and a controller; the controller's look-and-feel
            // is what the skin sets to Modern.
            var bars = new ExtBarManager { Form = host, Controller = new BarAndDockingController() };
            var search = new ExtBarEditItem { Caption = "Search", EditWidth = 200 };
            bars.Items.Add(search);
            // BeginGroup puts a separator before Print, which drawn[1] checks below.
            bars.Items.Add(new BarButtonItem { Caption = "Print", BeginGroup = true });
            // Skinning the host form is expected to reach the bar manager and its items.
            Skins.Skinned(host);
            Assert.Equal(32, search.EditHeight);
            Assert.Equal("Modern", bars.Controller.LookAndFeel.SkinName);
            var drawn = new System.Collections.Generic.List<BarItemCustomDrawEventArgs>();
            // Each draw's arguments are stored in order, so drawn[0] is the search item and
            // drawn[1] is Print.
            bars.CustomDrawItem += (s, e) => drawn.Add(e);
            var dock = host.Controls.OfType<BarDockControl>().Single();
            // A 600 by 40 dock leaves room for both items.
            dock.Size = new Size(600, 40);

            // DrawToBitmap forces a paint pass, which raises CustomDrawItem; the bitmap itself is
            // discarded.
            using (var image = new Bitmap(600, 40))
                dock.DrawToBitmap(image, dock.ClientRectangle);

            var edit = (DevExpress.XtraBars.ViewInfo.BarEditLinkViewInfo)drawn[0].LinkInfo;
            // The edit is drawn 12 pixels in from the link's left, on a White background.
            Assert.Equal(12, edit.EditRectangle.X);
            Assert.Equal(Skins.Palette.White, edit.EditViewInfo.Appearance.BackColor);
            var separator = drawn[1].LinkInfo.Rects.ExtRectangles.Single();
            // The separator is 8 wider than the item's bounds; for example a 50-wide Print item
            // gives a 58-wide separator.
            Assert.Equal(drawn[1].Bounds.Width + 8, separator.Rect.Width);

            var link = (BarEditItemLink)search.Link;
            // The click lands 20 right and 5 down from the link's corner, inside the edit, which
            // opens its active editor.
            Skins.Raise(dock, "OnMouseClick", Skins.Click(link.Bounds.X + 20, link.Bounds.Y + 5));

            // The live editor uses the same 12-pixel inset as the drawn one, with a simple border
            // in BrandStrong.
            Assert.Equal(12, link.ActiveEditor.Left);
            Assert.Equal(BorderStyles.Simple, link.ActiveEditor.BorderStyle);
            Assert.Equal(Skins.Palette.BrandStrong, link.ActiveEditor.Properties.Appearance.BorderColor);
        }

        [Fact]
        public void Tooltip_titles_keep_their_fonts_and_plain_items_take_the_paragraph_font()
        {
            var tip = new SuperToolTip();
            var title = new ToolTipTitleItem();
            var item = new ToolTipItem();
            var lastTitle = new ToolTipTitleItem();
            // The order matters: the first title and the last title are expected to get different
            // fonts.
            tip.Items.AddRange(new[] { title, item, lastTitle });

            var controller = Skins.Skinned(new ExtToolTipController { SuperToolTip = tip });

            // The first title takes H4, the last title takes Labels and the plain item takes
            // Paragraph, each as the shared instance.
            Assert.Same(Skins.Font.H4, title.Font);
            Assert.Same(Skins.Font.Labels, lastTitle.Font);
            Assert.Same(Skins.Font.Paragraph, item.Font);
            Assert.Equal(0, item.LeftIndent);
            Assert.Equal(new Padding(2), tip.Padding);
            Assert.False(controller.ShowShadow);
        }

        [Fact]
        public void Labels_groups_and_tab_pages_take_their_typography()
        {
            var label = new ExtLabelControl { FontClass = FontClass.Labels };
            var group = new ExtGroupControl { Controls = { label } };
            var page = new ExtXtraTabPage { Controls = { group } };
            var tabs = new ExtXtraTabControl();
            tabs.AddPage(page);
            // Only the tab control is skinned; the page, group and label are reached through it.
            Skins.Skinned(tabs);

            Assert.Equal(12, tabs.HeaderIndent);
            Assert.Same(Skins.Font.H4, page.Appearance.Header.Font);
            Assert.Equal(Skins.Palette.White, page.Appearance.HeaderActive.ForeColor);
            Assert.Same(Skins.Font.H2, group.AppearanceCaption.Font);
            Assert.Same(Skins.Font.Labels, label.Font);
            // The label keeps its Labels font class and sizes horizontally.
            Assert.Equal(LabelAutoSizeMode.Horizontal, label.AutoSizeMode);
        }

        [Theory]
        [InlineData(PurchasesFormType.Bill, "InfoWeakest")]
        [InlineData(PurchasesFormType.Order, "WarningWeakest")]
        [InlineData(PurchasesFormType.Quote, "DangerWeakest")]
        [InlineData(PurchasesFormType.ReceiveItems, "SuccessWeakest")]
        public void The_purchase_header_is_coloured_by_the_purchase_type(PurchasesFormType type, string colour)
        {
            var form = Skins.Skinned(new EnterPurchases(type));

            // The colour name is resolved on ISkinPalette as in the button test; each purchase
            // type has its own weakest status colour.
            Assert.Equal(typeof(VALNEVIK.Brivodex.UI.Framework.Skin.ISkinPalette).GetProperty(colour).GetValue(Skins.Palette), form.PurchaseTypeBackColor);
            Assert.Equal(ColourPaletteList.Blue, form.MainColourPalette);
            Assert.Equal(28, form.DDLTaxSize.Width);
            Assert.Equal(Skins.Palette.White, form.BackColor);
        }

        [Fact]
        public void Without_a_purchase_type_the_header_text_picks_the_colour()
        {
            // With no purchase type, the header text is the only input that can choose the colour.
            var form = new EnterPurchases(null) { PurchasesFormTypeVisible = false, PurchasesTypeText = "RECEIVE ITEMS" };

            Skins.Skinned(form);

            // The text is rewritten to "ReceiveItems" and the colour is the same SuccessWeakest
            // that the ReceiveItems type gets above.
            Assert.Equal("ReceiveItems", form.PurchasesTypeText);
            Assert.Same(Skins.Font.H1, form.PurchasesTypeFont);
            Assert.Equal(HorzAlignment.Near, form.PurchasesTypeHAlignment);
            Assert.Equal(Skins.Palette.SuccessWeakest, form.PurchaseTypeBackColor);
        }

        [Fact]
        public void Receive_money_popups_and_lookups_take_the_business_form_look()
        {
            var receiveMoney = Skins.Skinned(new ReceiveMoney());
            // The receive money form hides its header panel and uses WarningWeakest for its own
            // back colour.
            Assert.False(receiveMoney.FormProperties.ShowFormHeaderPanel);
            Assert.Equal(Skins.Palette.WarningWeakest, receiveMoney.ReceiveMoneyIntBackColor);

            var popup = Skins.Skinned(new BasePopup());
            // The popup's bottom panel is 40 tall, shows a separator and sets the refresh button's
            // text, with no image on the advanced-search button.
            Assert.Equal(40, popup.BottomPanelHeight);
            Assert.True(popup.ShowSeparator);
            Assert.Equal("\uf13d", popup.btnPopupRefresh.Text);
            Assert.Null(popup.btnPopupAdvanceSearch.Image);

            var holder = new Panel { Height = 80 };
            var lookup = new BaseEntityComboBox();
            holder.Controls.Add(lookup);
            // Only the holder is skinned; it shrinks from 80 to 32 because of the lookup inside
            // it.
            Skins.Skinned(holder);
            Assert.Equal(32, holder.Height);
            Assert.Equal(490, lookup.PopupMinimumWidth);
            // The drill-down button shows the lookup's enabled icon instance.
            Assert.Same(lookup.DrilldownEnabledIcon, lookup.DrillDownButton.Image);
        }

        /// <summary>
        /// The cases cover a primary key that is enabled, a primary key that is disabled and a
        /// secondary digit key.
        /// </summary>
        [Theory]
        [InlineData(CalcButtonType.Add, ButtonClass.Primary, true)]
        [InlineData(CalcButtonType.MemorySubtract, ButtonClass.Primary, false)]
        [InlineData(CalcButtonType.D5, ButtonClass.Secondary, true)]
        public void Calculator_keys_take_their_class_and_size(CalcButtonType type, ButtonClass buttonClass, bool enabled)
        {
            var calculator = Skins.Skinned(new ExtCalculatorControl());
            try
            {
                calculator.ShowPopup();
                var popup = Assert.IsType<ExtCalculatorPopupForm>(calculator.PopupForm);
                // Single requires exactly one key of each type in the popup.
                var key = popup.Controls.OfType<ExtCalculatorButton>().Single(b => b.ButtonType == type);

                Assert.Equal(buttonClass, key.ButtonClass);
                Assert.Equal(enabled, key.Enabled);
                // Every key has the shared default calculator button size.
                Assert.Equal(Variables.DefaultCalculatorButtonSize, key.Size);
            }
            finally
            {
                calculator.ClosePopup();
            }
        }

        [Fact]
        public void Panels_progress_bars_and_picture_icons_take_their_shapes()
        {
            var panel = Skins.Skinned(new ExtPanelControl { PanelClass = PanelClass.StandardPanel });
            Assert.Equal(Skins.Palette.NeutralWeaker, panel.BackColor);
            // The standard panel uses NeutralWeaker with a radius of 6.
            Assert.Equal(6, panel.Border.Radius.Value);
            var bar = Skins.Skinned(new ExtMarqueeProgressBar());
            // The 12-pixel progress bar gets a radius of 6, half its height.
            Assert.Equal(12, bar.Height);
            Assert.Equal(6, bar.Border.Radius.Value);
            var icon = Skins.Skinned(new ExtPictureIcon { PictureKind = PictureKind.Cloud });
            // The cloud icon becomes 83 wide, shows the modern cloud resource image and gets a
            // radius of 12.
            Assert.Equal(83, icon.Width);
            Assert.Same(Resources.Cloud_online_modern, icon.Image);
            Assert.Equal(12, icon.Border.Radius.Value);
        }
    }
}
