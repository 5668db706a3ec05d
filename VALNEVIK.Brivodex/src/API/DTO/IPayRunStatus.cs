namespace VALNEVIK.Brivodex.API.DTO
{
    public interface IPayRunStatus
    {
    }
}
