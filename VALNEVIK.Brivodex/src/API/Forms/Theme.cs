/*
 * A theme with a settable name and no other state.
 */
namespace VALNEVIK.Brivodex.API.Forms
{
    public class Theme
    {
        public string Name { get; set; }
    }
}
