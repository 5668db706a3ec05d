/*
 * Extends the form payment bank account settings with a new-record flag and a Clone that returns
 * this interface.
 */
namespace VALNEVIK.Brivodex.Services.API.Entities
{
    public interface ISAPIFormPaymentSettings : IFormPaymentSettings
    {
        /// <summary>
        /// Not saved yet.
        /// </summary>
        bool IsNew { get; }

        ISAPIFormPaymentSettings Clone();
    }
}
