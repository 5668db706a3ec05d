/*
 * Picture kinds that an ExtPictureIcon can be set to, such as New.
 */
namespace VALNEVIK.Brivodex.UI.Controls.External
{
    public enum PictureKind
    {
        None,
        New,
        Cloud
    }
}
