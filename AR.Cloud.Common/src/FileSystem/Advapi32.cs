/*
 * Adds allow entries to a discretionary ACL by account name, and defines the access-mask flag
 * values that the share code uses for full, change and read rights.
 */
using System;
using System.Security.Principal;
using System.Security.AccessControl;

namespace AR.Cloud.Common.FileSystem
{
    internal static class Advapi32
    {
        public static void AddAccess(this DiscretionaryAcl dacl, string name, ACCESS_MASK mask)
        {
            // Translate resolves the account name to a SID and throws if the name cannot be
            // mapped. The entry is added with no inheritance or propagation flags, so it applies
            // only to the object itself.
            var securityIdentifier = (SecurityIdentifier)new NTAccount(name).Translate(typeof(SecurityIdentifier));
            dacl.AddAccess(AccessControlType.Allow, securityIdentifier, (int)mask, InheritanceFlags.None, PropagationFlags.None);
        }


        [Flags]
        public enum ACCESS_MASK : uint
        {
            DELETE = 0x00010000,
            READ_CONTROL = 0x00020000,
            WRITE_DAC = 0x00040000,
            WRITE_OWNER = 0x00080000,
            SYNCHRONIZE = 0x00100000,

            SHARE_READ = 0x000001BF,
            SHARE_CHANGE = 0x000000A9,
            SHARE_WRITE = 0x00000040,
            SHARE_READ_ACCESS = 0x001200A9,
            SHARE_CHANGE_ACCESS = 0x001301BF,
            SHARE_FULL_ACCESS = 0x001F01FF
        }
    }
}
