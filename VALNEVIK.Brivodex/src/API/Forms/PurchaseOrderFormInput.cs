/*
 * Purchase order form input; nothing beyond the base members.
 */
namespace VALNEVIK.Brivodex.API.Forms
{
    public class PurchaseOrderFormInput : FormInput
    {
    }
}
