/*
 * Primary buttons paint BackgroundColor; Secondary buttons recolour their text by state.
 */
namespace VALNEVIK.Brivodex.UI.Controls.External
{
    public enum DropDownButtonClass
    {
        Primary,
        Secondary
    }
}
