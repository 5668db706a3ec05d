/*
 * Extra colour a ControlInfo can carry, or None.
 */
namespace VALNEVIK.Brivodex.UI.Controls.Custom.Validation
{
    public enum SpecialColour
    {
        None,
        Green,
        Amber
    }
}
