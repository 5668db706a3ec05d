/*
 * Style classes a button reports through IButtonClass, so the skin can pick its look.
 */
namespace VALNEVIK.Brivodex.UI.Controls.External
{
    public enum ButtonClass
    {
        Primary,
        Secondary,
        Text,
        TextFilled,
        TextLink,
        Outline,
        CommandCentreSecondary,
        YellowHighlight,
        YellowHighlightOutline,
        AssitScreenMenu
    }
}
