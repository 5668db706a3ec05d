/*
 * Decides, per company file, whether payroll calls take the typed-wire path. It asks
 * TypedWireToggle using the payroll app setting key.
 */
using VALNEVIK.Brivodex.API.Core;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Shared;
using VALNEVIK.Brivodex.Utilities.Context;

namespace VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Payroll
{
    public static class PayrollTypedWireSettings
    {
        /// <summary>
        /// Name of the app setting that TypedWireToggle reads for payroll.
        /// </summary>
        public const string UseTypedWireAppSettingKey = "ArlPayrollUseTypedWire";

        public static bool ShouldUseTypedWire(ICompanyFile companyFile)
        {
            return TypedWireToggle.ShouldUseTypedWire(companyFile, UseTypedWireAppSettingKey);
        }
    }
}
