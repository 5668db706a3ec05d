namespace VALNEVIK.Brivodex.API.Forms
{
    public class SampleFormConfiguration
    {
    }
}
