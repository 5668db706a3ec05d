using System.Drawing;
using System.Windows.Forms;
using VALNEVIK.Brivodex.UI.API.Enums;
using VALNEVIK.Brivodex.UI.Controls.CSMDIParent;
using VALNEVIK.Brivodex.UI.Controls.External;
using VALNEVIK.Brivodex.UI.Controls.Standard;
using VALNEVIK.Brivodex.UI.Framework.Skin;

namespace Brivodex
{
    /// <summary>
    /// The main window: menu strip, tool strip and status strip around the screen it shows.
    /// </summary>
    internal class MainWindow : Form
    {
        public MainWindow(Control screen)
        {
            Text = "Brivodex - " + screen.Text;
            Size = new Size(1180, 820);
            StartPosition = FormStartPosition.CenterScreen;
            var content = new Panel { Dock = DockStyle.Fill };
            if (screen is Form form)
            {
                form.TopLevel = false;
                form.FormBorderStyle = FormBorderStyle.None;
                form.Visible = true;
            }
            screen.Dock = DockStyle.Fill;
            content.Controls.Add(screen);
            content.ContextMenuStrip = ShortcutMenu();
            Controls.Add(content);
            Controls.Add(ToolStrip());
            Controls.Add(MenuStrip());
            Controls.Add(StatusStrip());
        }

        private static StaMenuStrip MenuStrip()
        {
            var menu = new StaMenuStrip();
            var file = new StaToolStripItem { Text = "Menu &1" };
            file.DropDownItems.Add(new StaToolStripItem { Text = "New", IconType = IconType.New, ShortcutKeys = Keys.Control | Keys.N });
            file.DropDownItems.Add(new StaToolStripItem { Text = "Open", IconType = IconType.Open, ShortcutKeys = Keys.Control | Keys.O });
            file.DropDownItems.Add(new ToolStripSeparator());
            file.DropDownItems.Add(new StaToolStripItem { Text = "Print", IconType = IconType.Print, ShortcutKeys = Keys.Control | Keys.P, Enabled = false });
            file.DropDownItems.Add(new StaToolStripItem { Text = "Tag New", TagType = TagType.New });
            file.DropDownItems.Add(new StaToolStripItem { Text = "Checked", Checked = true });
            var lists = new StaToolStripItem { Text = "Menu &3" };
            lists.DropDownItems.Add(new StaToolStripItem { Text = "Item 1" });
            lists.DropDownItems.Add(new StaToolStripItem { Text = "Item 2" });
            var help = new StaToolStripItem { Text = "Menu &5" };
            help.DropDownItems.Add(new StaToolStripItem { Text = "Help", IconType = IconType.Help, ShortcutKeys = Keys.F1 });
            menu.Items.AddRange(new ToolStripItem[] { file, new StaToolStripItem { Text = "Menu &2" }, lists, new StaToolStripItem { Text = "Menu &4" }, help });
            return menu;
        }

        private static StaToolStrip ToolStrip()
        {
            var tools = new StaToolStrip();
            var open = new StaToolStripDropDownButton { Text = "Open", IconType = IconType.Open };
            open.DropDownItems.Add(new StaToolStripItem { Text = "Item 1" });
            open.DropDownItems.Add(new StaToolStripItem { Text = "Item 2" });
            tools.Items.AddRange(new ToolStripItem[]
            {
                new StaToolStripButton { Text = "Dashboard", IconType = IconType.Dashboard },
                new ToolStripSeparator(),
                open,
                new StaToolStripButton { Text = "Print", IconType = IconType.Print, Enabled = false },
                new StaToolStripButton { Text = "Help" }
            });
            return tools;
        }

        private static CusStatusStrip StatusStrip()
        {
            var status = new CusStatusStrip();
            var companyFile = new CusCompanyFileStatusStripDropDownButton { Text = "Company file", CompanyFileType = CompanyFileType.DemoCompanyFile };
            companyFile.DropDownItems.Add(new StaToolStripItem { Text = "Item 1" });
            status.Items.Add(companyFile);
            status.Items.Add(new ExtToolStripStatusLabel { Text = "Ready", Spring = true });
            return status;
        }

        private static StaContextMenuStrip ShortcutMenu()
        {
            var menu = new StaContextMenuStrip();
            menu.Items.Add(new StaToolStripItem { Text = "Item 1", ShortcutKeys = Keys.F5 });
            menu.Items.Add(new ToolStripSeparator());
            menu.Items.Add(new StaToolStripItem { Text = "Item 2" });
            return menu;
        }
    }
}
