using System;
using System.Globalization;
using System.Threading;

namespace VALNEVIK.Brivodex.BusinessLayer.Framework.Utilities
{
    /// <summary>
    /// Runs code under a given culture.
    /// </summary>
    public static class LocalisationHelper
    {
        /// <summary>
        /// Runs the action with the thread's culture and UI culture set to the given one; the thread's own are put
        /// back afterwards, also when the action throws.
        /// </summary>
        public static void ExecuteWithCultureInfo(CultureInfo cultureInfo, Action action)
        {
            Thread thread = Thread.CurrentThread;
            CultureInfo culture = thread.CurrentCulture;
            CultureInfo uiCulture = thread.CurrentUICulture;
            try
            {
                thread.CurrentCulture = cultureInfo;
                thread.CurrentUICulture = cultureInfo;
                action();
            }
            finally
            {
                thread.CurrentCulture = culture;
                thread.CurrentUICulture = uiCulture;
            }
        }
    }
}
