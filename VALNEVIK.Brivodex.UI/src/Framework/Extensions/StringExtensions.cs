using System.Globalization;

namespace VALNEVIK.Brivodex.UI.Framework.Extensions
{
    /// <summary>
    /// Joins the words of a text into one Pascal-case name.
    /// </summary>
    public static class StringExtensions
    {
        /// <summary>
        /// Upper-cases the first letter of each word and joins the words: "receive items" gives "ReceiveItems".
        /// </summary>
        public static string ToPascalText(this string text)
        {
            return text == null ? null : CultureInfo.CurrentCulture.TextInfo.ToTitleCase(text).Replace(" ", string.Empty);
        }
    }
}
