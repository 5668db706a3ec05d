namespace VALNEVIK.Brivodex.ApplicationServices.Container
{
    /// <summary>
    /// How an object set was sent: whole or as the changes since the client's version.
    /// </summary>
    public class ObjectSetDetails
    {
        public bool IsDeltaUpdate { get; set; }
    }
}
