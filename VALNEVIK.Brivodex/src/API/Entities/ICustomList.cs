namespace VALNEVIK.Brivodex.API.Entities
{
    public interface ICustomList
    {
        string Name { get; set; }
    }
}
