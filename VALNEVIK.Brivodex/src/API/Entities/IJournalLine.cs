namespace VALNEVIK.Brivodex.API.Entities
{
    public interface IJournalLine
    {
        IJournalTransaction JournalParent { get; set; }
    }
}
