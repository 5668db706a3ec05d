/*
 * Returns the company file itself viewed as its IServiceContext. It throws ArgumentNullException
 * for null and InvalidOperationException when the object does not implement that interface.
 */
using System;
using VALNEVIK.Brivodex.API.Core;
using VALNEVIK.Brivodex.Utilities.ServiceContext;

namespace VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Shared
{
    public static class TypedWireClientServiceContext
    {
        public static IServiceContext From(ICompanyFile companyFile)
        {
            if (companyFile == null)
            {
                throw new ArgumentNullException("companyFile");
            }

            // A cast-or-null on the same object; no new context is created.
            var ctx = companyFile as IServiceContext;
            if (ctx == null)
            {
                throw new InvalidOperationException(
                    "TypedWire clients require ICompanyFile that implements IServiceContext (same as Gateway ProxyServiceBase).");
            }

            return ctx;
        }
    }
}
