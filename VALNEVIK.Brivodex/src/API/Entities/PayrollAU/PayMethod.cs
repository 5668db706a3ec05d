/*
 * Lists three pay methods: cash, cheque and electronic.
 */
namespace VALNEVIK.Brivodex.API.Entities.PayrollAU
{
    public enum PayMethod
    {
        Cash,
        Cheque,
        Electronic
    }
}
