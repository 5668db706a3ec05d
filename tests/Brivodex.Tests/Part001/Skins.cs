using System;
using System.Reflection;
using System.Windows.Forms;
using VALNEVIK.Brivodex.UI.Framework.Skin;
using Xunit;

namespace Brivodex.Tests.Part001
{
    /// <summary>
    /// The skin manager of the Modern skin, as the desktop program creates it, and a way to send a control the
    /// events WinForms would send it. Part 001 tests run one at a time: Mono's WinForms wants one thread at a time.
    /// </summary>
    internal static class Skins
    {
        public static readonly SkinManager Manager = new SkinManager(BrivodexSkin.Modern);
        public static ISkinPalette Palette => Manager.SkinPalette;
        public static ISkinFont Font => Manager.SkinFont;

        public static T Skinned<T>(T component)
        {
            Manager.ApplySkin(component);
            return component;
        }

        public static void Raise(Control control, string method, EventArgs e = null)
        {
            typeof(Control).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { e is MouseEventArgs ? typeof(MouseEventArgs) : typeof(EventArgs) }, null)
                .Invoke(control, new object[] { e ?? EventArgs.Empty });
        }

        public static MouseEventArgs Click(int x, int y) => new MouseEventArgs(MouseButtons.Left, 1, x, y, 0);
    }

    [CollectionDefinition("Part001", DisableParallelization = true)]
    public class Part001Collection
    {
    }
}
