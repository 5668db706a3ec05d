namespace VALNEVIK.Brivodex.Services.API.Entities
{
    /// <summary>
    /// The bank account that customers are asked to pay into, as printed on forms.
    /// </summary>
    public interface IFormPaymentSettings
    {
        int Id { get; }

        string AccountName { get; set; }

        string AccountNumber { get; set; }
    }
}
