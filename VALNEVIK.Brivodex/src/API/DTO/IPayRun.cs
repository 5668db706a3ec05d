namespace VALNEVIK.Brivodex.API.DTO
{
    public interface IPayRun
    {
    }
}
