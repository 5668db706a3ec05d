/*
 * Lists, creates and deletes network shares on the local machine or a named server through the
 * NetAPI32 interop calls. The two enumerators page through native buffers with a resume handle,
 * marshal each fixed-size entry into a managed struct and free each buffer once its entries have
 * been yielded. Share creation first builds a self-relative security descriptor from three
 * optional user lists, pins its bytes so the native call can read them, and returns the raw status
 * code rather than throwing. The overloads without a server name target the local machine.
 */
using System;
using System.Collections.Generic;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Runtime.InteropServices;
using System.Linq;
using AR.Cloud.Common.Win32;

namespace AR.Cloud.Common.FileSystem
{
    public static class ShareUtils
    {
        /// <summary>
        /// Enumerates the shares on a local host or remote device without their full information. 
        /// </summary>
        /// <param name="serverName">Can be null or a valid server name to query against, can also be just a computer name, no need to start with "\\"</param>
        /// <returns></returns>
        public static IEnumerable<string> EnumerateShares(string serverName)
        {
            // Zero starts a new enumeration. NetShareEnum updates it on each call, so the next
            // page resumes where the previous one stopped.
            int resumeHandle = 0;

            // Entries sit back to back in the native buffer, so this size is the stride from one
            // struct to the next.
            int sizeOfShareInfo0 = Marshal.SizeOf(typeof(NetAPI32.ShareInfo0));

            int result;

            do
            {
                IntPtr bufPtr = IntPtr.Zero;

                try
                {
                    // MaxPreferredLength asks the API to allocate a buffer big enough for the
                    // data. entriesRead is the number of structs in this page only.
                    result = NetAPI32.NetShareEnum(serverName ?? String.Empty, NetAPI32.ShareInfo.ShareInfo0, out bufPtr, NetAPI32.MaxPreferredLength, out int entriesRead, out int totalEntries, ref resumeHandle);
                    
                    // ERROR_MORE_DATA is a partial success: the page is valid and the loop goes
                    // around for the rest. Any other non-zero code ends the enumeration with an
                    // exception showing the code in hex.
                    if (result != NetError.NERR_Success && result != NetError.ERROR_MORE_DATA)
                    {
                        throw new InvalidOperationException($"Error enumerating shares ({result:x})");
                    }
                    
                    IntPtr currentPtr = bufPtr;
                    for (int i = 0; i < entriesRead; i++)
                    {
                        NetAPI32.ShareInfo0 shareInfoEntry = (NetAPI32.ShareInfo0)Marshal.PtrToStructure(currentPtr, typeof(NetAPI32.ShareInfo0));

                        // Because the yield sits inside try, the buffer stays allocated while the
                        // caller reads this page. The finally runs after the page's last entry, or
                        // when the caller disposes the enumerator early.
                        yield return shareInfoEntry.NetName;

                        // On a 64-bit process ShareInfo0 holds one pointer, so entries lie at
                        // bufPtr, bufPtr+8, bufPtr+16. ToInt64 keeps the arithmetic correct for
                        // 64-bit addresses.
                        currentPtr = new IntPtr(currentPtr.ToInt64() + sizeOfShareInfo0);
                    }
                }
                finally
                {
                    // Runs for every page, and also when the error check throws. bufPtr starts at
                    // zero for each page.
                    NetAPI32.NetApiBufferFree(bufPtr);
                }
            } while (result == NetError.ERROR_MORE_DATA);
        }

        /// <summary>
        /// Enumerates the shares on a local host or remote device along with their full information.
        /// </summary>
        /// <param name="serverName">Can be null or a valid server name to query against, can also be just a computer name, no need to start with "\\"</param>
        /// <returns></returns>
        public static IEnumerable<NetAPI32.ShareInfo502> EnumerateShares502(string serverName)
        {
            int resumeHandle = 0;

            int sizeOfShareInfo502 = Marshal.SizeOf(typeof(NetAPI32.ShareInfo502));

            int result;

            do
            {
                IntPtr bufPtr = IntPtr.Zero;

                try
                {
                    result = NetAPI32.NetShareEnum(serverName ?? String.Empty, 
                        NetAPI32.ShareInfo.ShareInfo502, out bufPtr, NetAPI32.MaxPreferredLength, 
                        out int entriesRead, out int totalEntries, ref resumeHandle);
                    
                    if (result != NetError.NERR_Success && result != NetError.ERROR_MORE_DATA)
                    {
                        throw new InvalidOperationException($"Error enumerating shares ({result:x})");
                    }

                    IntPtr currentPtr = bufPtr;
                    for (int i = 0; i < entriesRead; i++)
                    {
                        // Same paging as EnumerateShares, but each entry uses the full 502 layout.
                        // The SecurityDescriptor pointer in a yielded struct points into the
                        // native buffer, which is freed once its page is done.
                        NetAPI32.ShareInfo502 entry = (NetAPI32.ShareInfo502)Marshal.PtrToStructure(currentPtr, typeof(NetAPI32.ShareInfo502));

                        yield return entry;

                        currentPtr = new IntPtr(currentPtr.ToInt64() + sizeOfShareInfo502);
                    }
                }
                finally
                {
                    NetAPI32.NetApiBufferFree(bufPtr);
                }
            }
            while (result == NetError.ERROR_MORE_DATA);
        }

        /// <summary>
        /// Enumerate shares on the local machine.
        /// Use <see cref="EnumerateShares(string)"/> for hosts on the network.
        /// </summary>
        /// <returns></returns>
        public static IEnumerable<string> EnumerateShares()
        {
            return EnumerateShares(null);
        }

        /// <summary>
        /// Status codes for comparing with the ints returned by DeleteShare and CreateShare.
        /// NERR_Success and ERROR_SUCCESS are both zero.
        /// </summary>
        public static class NetError
        {
            public const int NERR_Success = 0;

            public const int ERROR_SUCCESS = 0;
            public const int ERROR_ACCESS_DENIED = 0x5;
            public const int ERROR_NOT_ENOUGH_MEMORY = 0x8;
            public const int ERROR_INVALID_PARAMETER = 0x57;
            public const int ERROR_INVALID_NAME = 0x7B;
            public const int ERROR_INVALID_LEVEL = 0x7C;
            public const int ERROR_MORE_DATA = 0x000000EA;
            public const int ERROR_NONE_MAPPED = 0x534;

            public const int NERR_UnknownDevDir = 0x844;
            public const int NERR_RedirectedPath = 0x845;
            public const int NERR_DuplicateShare = 0x846;
            public const int NERR_BufTooSmall = 0x84b;
            public const int NERR_NetNameNotFound = 0x906;
        }

        /// <summary>
        /// Returns the NetShareDel status unchanged instead of throwing. Zero means the share was
        /// removed.
        /// </summary>
        public static int DeleteShare(string serverName, string shareName)
        {
            if (string.IsNullOrWhiteSpace(shareName))
            {
                throw new ArgumentException("The Share Name must be specified.", nameof(shareName));
            }

            return NetAPI32.NetShareDel(serverName ?? string.Empty, shareName);
        }

        public static int DeleteShare(string shareName)
        {
            return DeleteShare(null, shareName);
        }

        /// <summary>
        /// The path and share name must be non-blank, and the three user arrays may be null.
        /// Returns zero on success or the NetShareAdd error code, for example NERR_DuplicateShare
        /// when the name is taken.
        /// </summary>
        public static int CreateShare(
            string serverName,
            string path,
            string shareName,
            string shareDescription,
            string[] fullAccessUsers,
            string[] changeAccessUsers,
            string[] readAccessUsers)
        {
            if (string.IsNullOrWhiteSpace(path))
            {
                throw new ArgumentException("The path for the share must be specified.", nameof(path));
            }

            if (string.IsNullOrWhiteSpace(shareName))
            {
                throw new ArgumentException("The Share Name must be specified.", nameof(shareName));
            }

            var securityDescriptor = GetSecurityDescriptor(fullAccessUsers, changeAccessUsers, readAccessUsers);

            var status = 0;
            // GetBinaryForm writes the descriptor in self-relative form, with all parts in one
            // contiguous block. A single pointer to the array is therefore enough for the native
            // call.
            var binaryForm = new byte[securityDescriptor.BinaryLength];
            securityDescriptor.GetBinaryForm(binaryForm, 0);

            // Pinning stops the garbage collector from moving the array while its address is held
            // in the struct. The handle is freed in finally even if NetShareAdd throws.
            var pinnedBinaryArray = GCHandle.Alloc(binaryForm, GCHandleType.Pinned);
            try
            {
                var binaryFormPointer = Marshal.UnsafeAddrOfPinnedArrayElement(binaryForm, 0);
                // MaxUses of -1 means no connection limit. A null description becomes an empty
                // remark.
                var share = new NetAPI32.ShareInfo502
                {
                    NetName = shareName,
                    Type = NetAPI32.ShareType.DiskTree,
                    Remark = shareDescription ?? string.Empty,
                    Permissions = 0,
                    MaxUses = -1,
                    CurrentUses = 0,
                    Path = path,
                    Password = string.Empty,
                    Reserved = 0,
                    SecurityDescriptor = binaryFormPointer
                };

                status = NetAPI32.NetShareAdd(serverName ?? string.Empty, share);
            }
            finally
            {
                pinnedBinaryArray.Free();
            }

            return status;
        }

        public static int CreateShare(string path,
                                 string shareName,
                                 string shareDescription = null,
                                 string[] fullAccessUsers = null,
                                 string[] changeAccessUsers = null,
                                 string[] readAccessUsers = null)
        {
            return CreateShare(null, path, shareName, shareDescription, fullAccessUsers, changeAccessUsers, readAccessUsers);
        }

        /// <summary>
        /// The owner is the built-in Administrators group, and there is no group or system ACL.
        /// Entries are added in full, change, read order, so a user listed in two arrays gets both
        /// allow grants.
        /// </summary>
        private static CommonSecurityDescriptor GetSecurityDescriptor(string[] fullAccessUsers,
            string[] changeAccessUsers,
            string[] readAccessUsers)
        {
            // If no one is specified then E.g. do not limit access to anyone.
            if (fullAccessUsers == null)
            {
                fullAccessUsers = new string[0];
            }

            if (changeAccessUsers == null)
            {
                changeAccessUsers = new string[0];
            }

            if (readAccessUsers == null)
            {
                readAccessUsers = new string[0];
            }

            // Blank names still count toward this total, so the ACL's initial capacity can exceed
            // the number of entries actually added.
            var userCount = fullAccessUsers.Length + changeAccessUsers.Length + readAccessUsers.Length;

            DiscretionaryAcl acl = null;
            // When all three lists are null or empty, no DACL is built and the
            // DiscretionaryAclPresent flag is left off.
            if (userCount > 0)
            {
                acl = new DiscretionaryAcl(false, false, userCount);
                foreach (var user in fullAccessUsers.Where(user => !string.IsNullOrWhiteSpace(user)))
                {
                    acl.AddAccess(user, Advapi32.ACCESS_MASK.SHARE_FULL_ACCESS);
                }

                foreach (var user in changeAccessUsers.Where(user => !string.IsNullOrWhiteSpace(user)))
                {
                    acl.AddAccess(user, Advapi32.ACCESS_MASK.SHARE_CHANGE_ACCESS);
                }

                foreach (var user in readAccessUsers.Where(user => !string.IsNullOrWhiteSpace(user)))
                {
                    acl.AddAccess(user, Advapi32.ACCESS_MASK.SHARE_READ_ACCESS);
                }
            }

            var securityIdentifier = new SecurityIdentifier(WellKnownSidType.BuiltinAdministratorsSid, null);
            // The two false arguments mark a non-container, non-directory-service object, matching
            // the DiscretionaryAcl constructed above.
            return new CommonSecurityDescriptor(false, false, acl != null ? ControlFlags.DiscretionaryAclPresent : 0, securityIdentifier, null, null, acl);
        }
    }
}
