/*
 * Static helpers around Windows shell and process calls: resolving special folder paths, loading a
 * native library, and launching URLs, files, executables and netsh. The web, text file, PDF and
 * netsh launchers first compare the calling assembly's public key token with this assembly's token
 * and throw SecurityException when they differ. LaunchExecutable and the folder and library
 * helpers make no such check. This assembly's token is read once, on first use, and then reused.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security;
using System.Security.Permissions;
using System.Text;

namespace VALNEVIK.Brivodex.VersionIndependent.Utilities.App.ServiceApplication
{
    public static class Win32Wrapper
    {
        /// <summary>
        /// Computed on first use and cached; Lazy's default thread-safe mode makes concurrent first
        /// callers share one value.
        /// </summary>
        private static readonly Lazy<byte[]> ThisPublicKey = new Lazy<byte[]>(()=>Assembly.GetExecutingAssembly().GetName().GetPublicKeyToken());

        /// <summary>
        /// Each value is cast to int and passed as the folder argument to SHGetFolderPath.
        /// </summary>
        public enum Csidl
        {
            Appdata = 0x001A,
            CommonAppdata = 0x0023,
            CommonDocuments = 0x002E,
            Cookies = 0x0021,
            Desktop = 0,
            Desktopdirectory = 0x0010,
            Drives = 0x0011,
            Favorites = 0x0006,
            History = 0x0022,
            InternetCache = 0x0020,
            LocalAppdata = 0x001C,
            Mymusic = 0x000D,
            Mypictures = 0x0027,
            Personal = 0x0005,
            ProgramFiles = 0x0026,
            ProgramFilesCommon = 0x002B,
            Programs = 0x0002,
            Recent = 0x0008,
            Sendto = 0x0009,
            Startmenu = 0x000B,
            Startup = 0x0007,
            System = 0x0025,
            Templates = 0x0015,
            FlagCreate = 0x8000
        }

        /// <summary>
        /// Enum.IsDefined accepts only exact member values, so a combination such as Appdata |
        /// FlagCreate is rejected with ArgumentException even though both members are defined.
        /// </summary>
        public static string ShGetFolderPath(Csidl folder)
        {
            if (!Enum.IsDefined(typeof(Csidl), folder))
            {
                throw new ArgumentException(@"Invalid Argument: " + folder);
            }

            // A capacity of 260 characters gives the native call a buffer to write the path into.
            var sb = new StringBuilder(260);

            Win32Native.SHGetFolderPath(IntPtr.Zero, (int)folder, IntPtr.Zero, 0, sb);

            var folderPath = sb.ToString();
            // Demands PathDiscovery on the resolved path, so code lacking that permission gets a
            // SecurityException instead of the path.
            new FileIOPermission(FileIOPermissionAccess.PathDiscovery, folderPath).Demand();
            return folderPath;
        }

        public static IntPtr LoadLibraryW(string dllName)
        {
            return Win32Native.LoadLibraryW(dllName);
        }

        /// <summary>
        /// The normalized http or https URL is started through Process.Start, so it opens with
        /// whatever handler the system has for it.
        /// </summary>
        public static Process LaunchWebBrowser(string url)
        {
            CheckForValidCallingAssembly(Assembly.GetCallingAssembly());

            var pUrl = CreateFullyFormedUrl(url);

            try
            {
                return Process.Start(pUrl);
            }
            catch (System.ComponentModel.Win32Exception e)
            {
                // Only this one pair of error codes is reported as an unreachable address; every
                // other Win32Exception gets the generic message, and both wrap the original.
                if ((unchecked((uint)e.ErrorCode) == 0x80004005) &&
                    (e.NativeErrorCode == 2))
                {
                    throw new InvalidOperationException("Unable to open www address: " + url + ".", e);
                }

                throw new InvalidOperationException("Unknown error.", e);
            }
        }

        public static string CreateFullyFormedUrl(string url)
        {
            UriBuilder builder;
            try
            {
                builder = new UriBuilder(url);
            }
            catch (UriFormatException e)
            {
                throw new ArgumentException("Invalid Url format.", e);
            }

            if ((builder.Scheme != Uri.UriSchemeHttp) &&
                (builder.Scheme != Uri.UriSchemeHttps))
            {
                throw new ArgumentException("Invalid Url format.");
            }

            // Returns the string form of the built Uri, not the caller's text.
            return builder.Uri.ToString();
        }

        public static Process LaunchTextFile(string fileName)
        {
            CheckForValidCallingAssembly(Assembly.GetCallingAssembly());

            // Whitespace-only names are rejected with ArgumentNullException, the same as null.
            if (string.IsNullOrWhiteSpace(fileName))
            {
                throw new ArgumentNullException("fileName");
            }

            return Process.Start(fileName);
        }

        public static Process LaunchPdf(string pdf)
        {
            CheckForValidCallingAssembly(Assembly.GetCallingAssembly());

            if (string.IsNullOrWhiteSpace(pdf))
            {
                throw new ArgumentNullException("pdf");
            }

            return Process.Start(pdf);
        }

        /// <summary>
        /// No caller check and no checks beyond null; the start info is used as given.
        /// </summary>
        public static Process LaunchExecutable(ProcessStartInfo startInfo)
        {
            if (startInfo == null)
            {
                throw new ArgumentNullException("startInfo");
            }

            return Process.Start(startInfo);
        }
    
        public static Process LaunchNetSh(string cmd)
        {
            CheckForValidCallingAssembly(Assembly.GetCallingAssembly());

            if (string.IsNullOrWhiteSpace(cmd))
            {
                throw new ArgumentNullException("cmd");
            }
        
            return StartNetSh(cmd);
        }

        /// <summary>
        /// netsh.exe is taken from the system directory, not from the search path, and its output
        /// is redirected, so callers that want the output read StandardOutput on the returned
        /// process.
        /// </summary>
        private static Process StartNetSh(string args)
        {
            var netshPath = Path.Combine(Environment.SystemDirectory, "netsh.exe");
            return Process.Start(new ProcessStartInfo
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                FileName = netshPath,
                Arguments = args,
            });
        }

        /// <summary>
        /// A null token is rejected directly; any other token must match this assembly's token byte
        /// for byte.
        /// </summary>
        private static void CheckForValidCallingAssembly(Assembly callingAssembly)
        {
            var publicKeyToken = callingAssembly.GetName().GetPublicKeyToken();

            if ((publicKeyToken == null) ||
                !ByteArraysAreEqual(ThisPublicKey.Value, publicKeyToken))
            {
                throw new SecurityException("Invalid Caller");
            }
        }

        /// <summary>
        /// Lengths are compared first, so the indexed comparison never reads past the end of baIn2;
        /// the result is true only when every position matches.
        /// </summary>
        private static bool ByteArraysAreEqual(byte[] baIn1, byte[] baIn2)
        {
            return ((baIn1.Length == baIn2.Length)
                    && (!baIn1.Where<byte>((t, iIdx) => (t != baIn2[iIdx])).Any()));
        }

    }
}
