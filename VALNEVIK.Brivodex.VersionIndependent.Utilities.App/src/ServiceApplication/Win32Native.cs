/*
 * P/Invoke declarations. SHGetFolderPath writes a folder path into the caller's StringBuilder,
 * which needs a capacity of at least 260 characters, and returns an HRESULT. LoadLibraryW returns
 * a module handle, or IntPtr.Zero on failure.
 */
namespace VALNEVIK.Brivodex.VersionIndependent.Utilities.App.ServiceApplication
{
    using System;
    using System.Runtime.InteropServices;
    using System.Text;

    internal static class Win32Native
    {
        [DllImport("shfolder.dll", CharSet = CharSet.Auto)]
        internal static extern int SHGetFolderPath(IntPtr hwndOwner, int nFolder, IntPtr hToken, int dwFlags,
            StringBuilder lpszPath);

        [DllImport("kernel32.dll")]
        public static extern IntPtr LoadLibraryW(
            [In] [MarshalAs(UnmanagedType.LPWStr)] string lpLibFileName);
    }
}
