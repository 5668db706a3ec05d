namespace VALNEVIK.Brivodex.API.Core
{
    /// <summary>
    /// Marks a container that a container service loads and processes as one unit.
    /// </summary>
    public interface IObjectContainer
    {
    }
}
