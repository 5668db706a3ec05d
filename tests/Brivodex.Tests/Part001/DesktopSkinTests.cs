/*
 * Each test builds a control from the desktop program, passes it through Skins.Skinned, and
 * asserts the colours, fonts, paddings, images, sizes and renderers it ends up with. Expected
 * values come from the shared Skins.Palette, Skins.Font and Resources members rather than literal
 * colours, so a palette change does not break these tests. Mouse input goes through Skins.Raise
 * with points from Skins.Click, and the result is read straight after each raised event, so the
 * order of events within a test matters. Two tests paint into a Bitmap and read single pixels, and
 * the tip window tests show a real form and close it in a finally block.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Brivodex.UI.Component.Skin.Modern.Standard;
using VALNEVIK.Brivodex.UI.API.Enums;
using VALNEVIK.Brivodex.UI.Controls.CSMDIParent;
using VALNEVIK.Brivodex.UI.Controls.Custom;
using VALNEVIK.Brivodex.UI.Controls.Custom.Buttons;
using VALNEVIK.Brivodex.UI.Controls.Custom.Validation;
using VALNEVIK.Brivodex.UI.Controls.External;
using VALNEVIK.Brivodex.UI.Controls.Standard;
using VALNEVIK.Brivodex.UI.Controls.Widgets;
using VALNEVIK.Brivodex.UI.Forms.CommandCentre;
using VALNEVIK.Brivodex.UI.Forms.Properties;
using VALNEVIK.Brivodex.UI.Framework.Skin;
using Xunit;

namespace Brivodex.Tests.Part001
{
    /// <summary>
    /// The desktop program's window, strips, labels, validation tips, command centre and icon buttons.
    /// </summary>
    [Collection("Part001")]
    public class DesktopSkinTests
    {
        /// <summary>
        /// Yields a depth-first pre-order walk that leaves out the control itself: a form holding
        /// panel P (which holds label L) and then button B gives P, L, B. This lets OfType find
        /// controls at any depth.
        /// </summary>
        private static IEnumerable<Control> Descendants(Control control) =>
            control.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Descendants(c)));

        [Fact]
        public void Main_window_strips_take_the_modern_renderer_padding_and_icons()
        {
            // Each Single call below asserts that the window holds exactly one strip of that type
            // at the top level, and fails on none or on two.
            var window = Skins.Skinned(new MainWindow(new CommandCentre()));
            var menu = window.Controls.OfType<StaMenuStrip>().Single();
            var tools = window.Controls.OfType<StaToolStrip>().Single();
            var status = window.Controls.OfType<CusStatusStrip>().Single();

            // The one Panel's ContextMenuStrip is checked as well, so that menu must also carry
            // the modern renderer.
            Assert.All(new ToolStrip[] { menu, tools, status, window.Controls.OfType<Panel>().Single().ContextMenuStrip },
                s => Assert.IsType<ToolStripModernRenderer>(s.Renderer));
            Assert.Equal(Skins.Palette.NeutralWeakest, tools.BackColor);
            Assert.Equal(new Padding(6, 0, 0, 0), menu.Padding);
            var iconButton = tools.Items.OfType<StaToolStripButton>().First();
            Assert.Equal(Skins.Palette.BrandStrong, iconButton.ForeColor);
            Assert.Equal(new Padding(0, 8, 4, 8), iconButton.Padding);
            Assert.NotNull(iconButton.Image);
            // The last tool button is expected to have one more pixel of top padding (9) than the
            // first (8). Both are taken from the same Items list, so reordering the buttons
            // changes which padding each assertion sees.
            Assert.Equal(new Padding(0, 9, 4, 8), tools.Items.OfType<StaToolStripButton>().Last().Padding);
            var file = menu.Items.OfType<StaToolStripItem>().First();
            Assert.Equal(Padding.Empty, file.Padding);
            // Index 1 is the second entry of the first menu, so that menu needs at least two
            // drop-down items. Only that entry's padding and image scaling are checked.
            var open = (StaToolStripItem)file.DropDownItems[1];
            Assert.Equal(new Padding(0, 7, 0, 7), open.Padding);
            Assert.Equal(ToolStripItemImageScaling.None, open.ImageScaling);
            Assert.Equal(ContentAlignment.MiddleRight, status.Items.OfType<ExtToolStripStatusLabel>().Single().TextAlign);

            var companyFile = status.Items.OfType<CusCompanyFileStatusStripDropDownButton>().Single();
            Assert.Equal(IconType.ContainerDemo, companyFile.IconType);
            Assert.NotNull(companyFile.ImageNormal);
            Assert.Equal(ToolStripDropDownDirection.AboveLeft, companyFile.DropDownDirection);
            // The width is taken before the file type changes, so the later check is relative.
            // After CompanyFileType becomes CompanyFile and ApplySkin runs again, the icon and its
            // image must be gone and the preferred width must shrink.
            var width = companyFile.GetPreferredSize(Size.Empty).Width;
            companyFile.CompanyFileType = CompanyFileType.CompanyFile;
            Skins.Manager.ApplySkin(companyFile);
            Assert.Equal(IconType.None, companyFile.IconType);
            Assert.Null(companyFile.ImageNormal);
            Assert.True(companyFile.GetPreferredSize(Size.Empty).Width < width);
        }

        [Fact]
        public void The_renderer_borders_drop_downs_only()
        {
            var menu = Skins.Skinned(new StaMenuStrip { Items = { new StaToolStripItem { Text = "File", DropDownItems = { new StaToolStripItem { Text = "Open" } } } } });
            var renderer = menu.Renderer;
            var dropDown = ((ToolStripMenuItem)menu.Items[0]).DropDown;
            using (var image = new Bitmap(300, 300))
            using (var g = Graphics.FromImage(image))
            {
                // A new Bitmap starts fully transparent, so an alpha of 0 at (0,0) means the
                // menu's border drew nothing there. The drop-down's border then has to paint that
                // pixel NeutralBase. Both draws share one Graphics, so drawing the drop-down first
                // would make the first assertion fail.
                renderer.DrawToolStripBorder(new ToolStripRenderEventArgs(g, menu));
                Assert.Equal(0, image.GetPixel(0, 0).A);
                renderer.DrawToolStripBorder(new ToolStripRenderEventArgs(g, dropDown));
                Assert.Equal(Skins.Palette.NeutralBase.ToArgb(), image.GetPixel(0, 0).ToArgb());
            }
        }

        [Fact]
        public void Drop_downs_take_their_strip_renderer_when_they_open()
        {
            var file = new StaToolStripItem { Text = "File", DropDownItems = { new StaToolStripItem { Text = "Open" } } };
            var menu = Skins.Skinned(new StaMenuStrip { Items = { file } });

            // The drop-down is opened and closed once before the check, so the test covers the
            // renderer the drop-down picks up when it opens, not one present from construction.
            file.ShowDropDown();
            file.HideDropDown();

            Assert.Same(menu.Renderer, file.DropDown.Renderer);
        }

        [Theory]
        [InlineData(FontClass.H1, "H1")]
        [InlineData(FontClass.H4, "H4")]
        [InlineData(FontClass.Default, "Labels")]
        [InlineData(FontClass.Paragraph, null)]
        public void Labels_take_the_font_of_their_class(FontClass fontClass, string font)
        {
            var label = new StaLabel { FontClass = fontClass };
            var before = label.Font;
            var panel = Skins.Skinned(new StaFlowLayoutPanel { Controls = { label } });

            // A null font name means the class keeps the label's own font from before skinning.
            // Otherwise the ISkinFont property of that name is read from Skins.Font, for example
            // Default gives Labels. Assert.Same requires that very Font instance, not an equal
            // one.
            Assert.Same(font == null ? before : typeof(ISkinFont).GetProperty(font).GetValue(Skins.Font), label.Font);
            // Of the four cases, only Default is aligned MiddleRight; H1, H4 and Paragraph expect
            // TopLeft.
            Assert.Equal(fontClass == FontClass.Default ? ContentAlignment.MiddleRight : ContentAlignment.TopLeft, label.TextAlign);
            Assert.Equal(new Padding(8), label.Margin);
        }

        [Fact]
        public void The_validation_indicator_takes_its_icons_when_it_shows()
        {
            var blinky = Skins.Skinned(new CusBlinky());
            // The tip width is checked before any message is shown, but the error icon and its
            // width are checked only after ShowMessage.
            Assert.Equal(260, blinky.TipWindow.Width);

            blinky.ShowMessage("Error", new ControlInfo { Message = "Required" });

            Assert.Same(Resources.hux_error_20x20, blinky.ErrorIcon);
            Assert.Equal(20, blinky.IconWidth);
        }

        [Theory]
        [InlineData("Warning", SpecialColour.None, "YellowCloseButton")]
        [InlineData("Information", SpecialColour.None, "BlueCloseButton")]
        [InlineData("Error", SpecialColour.None, "RedCloseButton")]
        [InlineData("Warning", SpecialColour.Green, "GreenCloseButton")]
        [InlineData("Error", SpecialColour.Amber, "AmberCloseButton")]
        public void The_tip_window_close_button_follows_the_severity_or_special_colour(string severity, SpecialColour colour, string image)
        {
            var blinky = Skins.Skinned(new CusBlinky());
            var tip = blinky.TipWindow;
            try
            {
                tip.ShowTip(blinky, new ControlInfo { Message = "Check", SpecialColour = colour }, severity);

                Assert.NotNull(tip.CloseButtonImage);
                // The expected image is the BlinkyTipForm property named by the case, read from
                // the same tip, so it must be the same instance. Warning with no special colour
                // gives YellowCloseButton, while Warning with Green gives GreenCloseButton, so a
                // special colour wins over the severity. ErrorBorderColor is DangerStrong in every
                // case.
                Assert.Same(typeof(BlinkyTipForm).GetProperty(image).GetValue(tip), tip.CloseButtonImage);
                Assert.Equal(Skins.Palette.DangerStrong, tip.ErrorBorderColor);
            }
            finally
            {
                // Closing in finally keeps the shown tip form from staying open after a failed
                // assertion.
                tip.Close();
            }
        }

        [Fact]
        public void A_click_on_the_tip_window_close_button_hides_the_tip()
        {
            var blinky = Skins.Skinned(new CusBlinky());
            var tip = blinky.TipWindow;
            try
            {
                tip.ShowTip(blinky, new ControlInfo { Message = "Message" }, "Warning");
                // CloseButtonBounds is a non-public instance property read by reflection, so
                // renaming it breaks this test at run time, not at compile time.
                var close = (Rectangle)typeof(BlinkyTipForm).GetProperty("CloseButtonBounds", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(tip);

                // A click 2 pixels left of the close button's left edge must leave the tip shown,
                // and a click 1 pixel inside its top-left corner must hide it. With bounds at
                // X=100, Y=10, the clicks land at (98,10) and (101,11).
                Skins.Raise(tip, "OnMouseClick", Skins.Click(close.X - 2, close.Y));
                Assert.True(tip.Visible);
                Skins.Raise(tip, "OnMouseClick", Skins.Click(close.X + 1, close.Y + 1));
                Assert.False(tip.Visible);
            }
            finally
            {
                tip.Close();
            }
        }

        [Fact]
        public void The_command_centre_takes_its_layout_tabs_pages_buttons_and_tiles()
        {
            var centre = Skins.Skinned(new CommandCentre());

            Assert.True(centre.Centralized);
            Assert.Equal(64, centre.CommandCentreHeaderHeight);
            Assert.Equal(Skins.Palette.White, centre.Appearance.BackColor);
            Assert.True(Assert.Single(centre.RepositoryItemButtonEditSearchIconButtons).IsLeft);
            // The separator height is tied to the refresh button height (3 less), not to a fixed
            // number.
            Assert.Equal(centre.RefreshButtonHeight - 3, centre.SeparatorHeight);
            // Every CCButton at any depth of the centre counts as a tab here, and each one must be
            // 64 high, the same as the header height.
            var tabs = Descendants(centre).OfType<CCButton>().ToList();
            Assert.All(tabs, t => Assert.Equal(64, t.Height));
            Assert.Same(Resources.HB_CardFile_Active_modern, tabs.Single(t => t.TabType == CommandCentreTabType.CardFile).MiddleImageSelected);
            // The banking tab's middle image width is compared with the width of the
            // HB_banking_modern resource, not with a fixed size.
            Assert.Equal(Resources.HB_banking_modern.Width, tabs.Single(t => t.TabType == CommandCentreTabType.Banking).MiddleImageWidth());
            var accounts = Descendants(centre).OfType<CommandCentreAccounts>().Single();
            Assert.True(accounts.ConnectorVisible);
            Assert.Equal(Skins.Palette.BrandStrong, accounts.ConnectorBorderColor);
            var task = Descendants(accounts).OfType<StaCommandCentre>().First();
            Assert.Same(Skins.Font.CommandCentre, task.Font);
            Assert.Equal(Skins.Palette.NeutralStrongest, task.MouseLeaveForeColor);
            Assert.Equal(2, Descendants(accounts).OfType<CusShapeControl>().First().LineWidth);
            var tile = Descendants(centre).OfType<Tile>().First();
            Assert.Equal(Skins.Palette.NeutralWeaker, tile.HoverBackColor);
            Assert.Equal(Skins.Palette.NeutralWeakest, Descendants(centre).OfType<TilePanel>().Single().BackColor);

            // The banking page is looked up only after its tab is selected, and Single requires
            // exactly one such page at that point.
            centre.SelectTab(CommandCentreTabType.Banking);

            Assert.False(Descendants(centre).OfType<CommandCentreBanking>().Single().CloudIconVisible);
        }

        [Fact]
        public void A_disabled_connector_draws_its_line_in_the_gradient_colours()
        {
            var shape = Skins.Skinned(new CusShapeControl());
            using (var image = new Bitmap(shape.Width, shape.Height))
            {
                shape.DrawToBitmap(image, shape.ClientRectangle);
                // The pixel 10 across and halfway down must lie on the connector's line. The same
                // Bitmap is drawn twice, with the second drawing over the first, so the enabled
                // colour BrandStrong and the disabled MediumGradientLineStartColour are read from
                // the same spot.
                Assert.Equal(Skins.Palette.BrandStrong.ToArgb(), image.GetPixel(10, shape.Height / 2).ToArgb());

                shape.Enabled = false;
                shape.DrawToBitmap(image, shape.ClientRectangle);
                Assert.Equal(shape.MediumGradientLineStartColour.ToArgb(), image.GetPixel(10, shape.Height / 2).ToArgb());
            }
        }

        [Fact]
        public void Task_buttons_of_the_command_centre_tabs_are_hidden()
        {
            // The button type alone decides visibility: TasksClearError is hidden, while Tab stays
            // visible.
            Assert.False(Skins.Skinned(new CCButton { ButtonType = CommandCentreButtonType.TasksClearError }).Visible);
            Assert.True(Skins.Skinned(new CCButton { ButtonType = CommandCentreButtonType.Tab }).Visible);
        }

        [Fact]
        public void Icon_buttons_follow_the_mouse()
        {
            var button = Skins.Skinned(new IconButton());
            Assert.Equal(Skins.Palette.White, button.ForeColor);

            // The events run in order with no mouse leave between them. Enter must give a
            // BrandStrong background, and the following mouse down must change it to
            // BrandStrongDisabled.
            Skins.Raise(button, "OnMouseEnter");
            Assert.Equal(Skins.Palette.BrandStrong, button.BackColor);

            Skins.Raise(button, "OnMouseDown", Skins.Click(1, 1));
            Assert.Equal(Skins.Palette.BrandStrongDisabled, button.BackColor);
        }

        [Fact]
        public void Drill_down_labels_draw_a_glyph_recoloured_by_mouse_and_enabled_state()
        {
            var label = Skins.Skinned(new CusDrillDownLabel { Text = "Drill Down Label" });
            // The button shows a single character drawn with the shared icon font, and the label
            // is 32 high.
            Assert.Equal("\uf582", label.DrillDownButton.Text);
            Assert.Same(Skins.Font.Icons, label.DrillDownButton.Font);
            Assert.Equal(32, label.Height);

            Skins.Raise(label.DrillDownButton, "OnMouseEnter");
            Assert.Equal(Skins.Palette.BrandStronger, label.DrillDownButton.ForeColor);

            // Turning Enabled off is enough to recolour the glyph from the hover colour to
            // NeutralBase; no further mouse event is raised.
            label.DrillDownButton.Enabled = false;
            Assert.Equal(Skins.Palette.NeutralBase, label.DrillDownButton.ForeColor);
        }
    }
}
