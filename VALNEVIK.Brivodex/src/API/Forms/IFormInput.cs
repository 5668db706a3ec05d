namespace VALNEVIK.Brivodex.API.Forms
{
    public interface IFormInput
    {
    }
}
