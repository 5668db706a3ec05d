using System;
using System.Windows.Forms;
using VALNEVIK.Brivodex.UI.Forms.CommandCentre;
using VALNEVIK.Brivodex.UI.Framework.Skin;

namespace Brivodex
{
    /// <summary>
    /// The desktop program: `Brivodex.exe` opens the Command Centre, `Brivodex.exe NAME` the screen of that class.
    /// </summary>
    internal static class Program
    {
        [STAThread]
        private static int Main(string[] args)
        {
            var type = typeof(CommandCentre);
            if (args.Length > 0)
            {
                type = Screens.Find(args[0]);
                if (type == null)
                {
                    Console.Error.WriteLine("No screen named " + args[0] + ". Screens: " + string.Join(", ", Screens.Names()));
                    return 1;
                }
            }
            Application.EnableVisualStyles();
            var screen = (Control)Activator.CreateInstance(type);
            var skinManager = new SkinManager(BrivodexSkin.Modern);
            var window = new MainWindow(screen);
            skinManager.ApplySkin(window);
            Application.Run(window);
            return 0;
        }
    }
}
