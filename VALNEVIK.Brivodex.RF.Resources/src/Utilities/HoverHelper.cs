/*
 * Declares the class HoverHelper, which has no members.
 */
namespace VALNEVIK.Brivodex.RF.Resources.Utilities
{
    public class HoverHelper
    {
    }
}
