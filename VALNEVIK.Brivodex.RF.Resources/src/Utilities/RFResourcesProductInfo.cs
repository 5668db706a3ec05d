/*
 * Holds the product profile shared by the resource utilities, which is null until set. Volatile
 * reads and writes make a value set on one thread visible to others.
 */
using VALNEVIK.Brivodex.API.Configuration;
using System.Threading;

namespace VALNEVIK.Brivodex.RF.Resources.Utilities
{
    public static class RFResourcesProductInfo
    {
        private static IProductProfile _current;

        /// <summary>
        /// The cached Brivodex product profile.
        /// </summary>
        public static IProductProfile Current
        {
            get { return Volatile.Read(ref _current); }
            set { Volatile.Write(ref _current, value); }
        }
    }
}
