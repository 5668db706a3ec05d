using VALNEVIK.Brivodex.API.Configuration;

namespace VALNEVIK.Brivodex.UI.API.Base
{
    /// <summary>
    /// The product profile as the UI holds it.
    /// </summary>
    public interface IUIProductProfile
    {
        IProductProfile BusinessObject { get; }
    }
}
