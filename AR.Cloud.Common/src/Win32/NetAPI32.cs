/*
 * Declares the Netapi32 share functions and the structs they fill or read. Thin wrappers supply
 * the level, reserved and error-index arguments that callers don't need.
 */
using System;
using System.Runtime.InteropServices;

namespace AR.Cloud.Common.Win32
{
    public class NetAPI32
    {
        /// <summary>
        /// The API's MAX_PREFERRED_LENGTH value: the function allocates whatever buffer the full
        /// result needs.
        /// </summary>
        public const uint MaxPreferredLength = uint.MaxValue;

        /// <summary>
        /// Information levels. Each number selects the struct layout the API fills or expects, so
        /// it must match the struct being marshalled.
        /// </summary>
        public enum ShareInfo : uint
        {
            ShareInfo0,
            ShareInfo1,
            ShareInfo2,
            ShareInfo502 = 502,
            ShareInfo503
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct ShareInfo0
        {
            public string NetName;
        }

        /// <summary>
        /// Field order and types must follow the native 502 layout exactly, since Sequential layout
        /// maps fields by position. Strings are marshalled as UTF-16 pointers.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct ShareInfo502
        {
            public string NetName;
            public ShareType Type;
            public string Remark;
            public int Permissions;
            public int MaxUses;
            public int CurrentUses;
            public string Path;
            public string Password;
            public int Reserved;
            public IntPtr SecurityDescriptor;
        }

        [DllImport("Netapi32.dll", CharSet = CharSet.Unicode)]
        public static extern
            int NetShareEnum(string servername, ShareInfo level, out IntPtr bufptr, uint prefmaxlen,
                out int entriesread, out int totalentries, ref int resumeHandle);

        [DllImport("Netapi32.dll")]
        public static extern int NetApiBufferFree(IntPtr buffer);

        [DllImport("Netapi32.dll", CharSet = CharSet.Unicode)]
        private static extern int NetShareAdd(string serverName, ShareInfo dwLevel, ref ShareInfo502 buf,
            ref uint parmErr);

        [DllImport("netapi32.dll", CharSet = CharSet.Unicode)]
        private static extern int NetShareDel(string serverName, string netName, int reserved);

        public static int NetShareAdd(string serverName, ShareInfo502 info)
        {
            uint paramErr = 0;
            // paramErr receives the index of an invalid field on failure but is discarded; only
            // the status code is returned.
            return NetShareAdd(serverName, ShareInfo.ShareInfo502, ref info, ref paramErr);
        }

        public static int NetShareDel(string serverName, string netName)
        {
            return NetShareDel(serverName, netName, 0);
        }

        [Flags]
        public enum ShareType : uint
        {
            /// <summary>
            /// The only member, with value zero, used for disk shares.
            /// </summary>
            DiskTree
        }
    }
}
