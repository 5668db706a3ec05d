/*
 * Form payment settings record holding an account name and an account number.
 */
using VALNEVIK.Brivodex.Services.API.Entities;

namespace VALNEVIK.Brivodex.BusinessLayer.Entities
{
    public class FormPaymentSettings : ISAPIFormPaymentSettings
    {
        public int Id { get; set; }

        public string AccountName { get; set; }

        public string AccountNumber { get; set; }

        /// <summary>
        /// An Id of 0 marks a record not yet inserted; repository Insert gives it a real id.
        /// </summary>
        public bool IsNew => Id == 0;

        /// <summary>
        /// MemberwiseClone makes a shallow copy with the same Id, name and number.
        /// </summary>
        public ISAPIFormPaymentSettings Clone()
        {
            return (ISAPIFormPaymentSettings)MemberwiseClone();
        }
    }
}
