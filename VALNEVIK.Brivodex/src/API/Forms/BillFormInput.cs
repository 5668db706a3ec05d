/*
 * Form input for a bill, adding nothing to the base.
 */
namespace VALNEVIK.Brivodex.API.Forms
{
    public class BillFormInput : FormInput
    {
    }
}
