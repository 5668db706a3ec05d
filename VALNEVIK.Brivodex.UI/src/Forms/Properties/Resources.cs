/*
 * Serves each form image through a static property that names it and gives its size, and every
 * property goes through Blank, which keeps one bitmap per property name in a shared dictionary.
 * The first read of a property creates its bitmap, and every later read returns that same
 * instance, so all callers share one object per name for the life of the process.
 */
using System.Collections.Generic;
using System.Drawing;

namespace VALNEVIK.Brivodex.UI.Forms.Properties
{
    /// <summary>
    /// The images of the forms. The image files were not shipped: each is a blank bitmap of the size it is drawn at.
    /// </summary>
    public static class Resources
    {
        /// <summary>
        /// Keyed by the property name that nameof supplies, using the default case-sensitive
        /// comparison; entries are only ever added, never removed.
        /// </summary>
        private static readonly Dictionary<string, Bitmap> Images = new Dictionary<string, Bitmap>();

        /// <summary>
        /// The thirty-two HB_ properties cover eight sections in four states each (Disabled, plain,
        /// RO and Active), all at 96 by 64 pixels.
        /// </summary>
        public static Bitmap HB_accounts_Disabled_modern => Blank(nameof(HB_accounts_Disabled_modern), 96, 64);
        public static Bitmap HB_accounts_modern => Blank(nameof(HB_accounts_modern), 96, 64);
        public static Bitmap HB_accounts_RO_modern => Blank(nameof(HB_accounts_RO_modern), 96, 64);
        public static Bitmap HB_accounts_Active_modern => Blank(nameof(HB_accounts_Active_modern), 96, 64);
        public static Bitmap HB_banking_Disabled_modern => Blank(nameof(HB_banking_Disabled_modern), 96, 64);
        public static Bitmap HB_banking_modern => Blank(nameof(HB_banking_modern), 96, 64);
        public static Bitmap HB_banking_RO_modern => Blank(nameof(HB_banking_RO_modern), 96, 64);
        public static Bitmap HB_banking_Active_modern => Blank(nameof(HB_banking_Active_modern), 96, 64);
        public static Bitmap HB_sales_Disabled_modern => Blank(nameof(HB_sales_Disabled_modern), 96, 64);
        public static Bitmap HB_sales_modern => Blank(nameof(HB_sales_modern), 96, 64);
        public static Bitmap HB_sales_RO_modern => Blank(nameof(HB_sales_RO_modern), 96, 64);
        public static Bitmap HB_sales_Active_modern => Blank(nameof(HB_sales_Active_modern), 96, 64);
        public static Bitmap HB_timeBilling_Disabled_modern => Blank(nameof(HB_timeBilling_Disabled_modern), 96, 64);
        public static Bitmap HB_timeBilling_modern => Blank(nameof(HB_timeBilling_modern), 96, 64);
        public static Bitmap HB_timeBilling_RO_modern => Blank(nameof(HB_timeBilling_RO_modern), 96, 64);
        public static Bitmap HB_timeBilling_Active_modern => Blank(nameof(HB_timeBilling_Active_modern), 96, 64);
        public static Bitmap HB_purchases_Disabled_modern => Blank(nameof(HB_purchases_Disabled_modern), 96, 64);
        public static Bitmap HB_purchases_modern => Blank(nameof(HB_purchases_modern), 96, 64);
        public static Bitmap HB_purchases_RO_modern => Blank(nameof(HB_purchases_RO_modern), 96, 64);
        public static Bitmap HB_purchases_Active_modern => Blank(nameof(HB_purchases_Active_modern), 96, 64);
        public static Bitmap HB_payroll_Disabled_modern => Blank(nameof(HB_payroll_Disabled_modern), 96, 64);
        public static Bitmap HB_payroll_modern => Blank(nameof(HB_payroll_modern), 96, 64);
        public static Bitmap HB_payroll_RO_modern => Blank(nameof(HB_payroll_RO_modern), 96, 64);
        public static Bitmap HB_payroll_Active_modern => Blank(nameof(HB_payroll_Active_modern), 96, 64);
        public static Bitmap HB_inventory_Disabled_modern => Blank(nameof(HB_inventory_Disabled_modern), 96, 64);
        public static Bitmap HB_inventory_modern => Blank(nameof(HB_inventory_modern), 96, 64);
        public static Bitmap HB_inventory_RO_modern => Blank(nameof(HB_inventory_RO_modern), 96, 64);
        public static Bitmap HB_Inventory_Active_modern => Blank(nameof(HB_Inventory_Active_modern), 96, 64);
        public static Bitmap HB_cardfile_Disabled_modern => Blank(nameof(HB_cardfile_Disabled_modern), 96, 64);
        public static Bitmap HB_cardFile_modern => Blank(nameof(HB_cardFile_modern), 96, 64);
        public static Bitmap HB_cardFile_RO_modern => Blank(nameof(HB_cardFile_RO_modern), 96, 64);
        public static Bitmap HB_CardFile_Active_modern => Blank(nameof(HB_CardFile_Active_modern), 96, 64);
        /// <summary>
        /// The three hux_ images are 20 by 20 pixels, matching the size in their names.
        /// </summary>
        public static Bitmap hux_warning_20x20 => Blank(nameof(hux_warning_20x20), 20, 20);
        public static Bitmap hux_info_20x20 => Blank(nameof(hux_info_20x20), 20, 20);
        public static Bitmap hux_error_20x20 => Blank(nameof(hux_error_20x20), 20, 20);
        public static Bitmap NewLabel_modern => Blank(nameof(NewLabel_modern), 36, 16);
        public static Bitmap Cloud_online_modern => Blank(nameof(Cloud_online_modern), 72, 16);

        /// <summary>
        /// Returns the cached bitmap for name and creates it at width by height only on the first
        /// call. Later calls ignore width and height, so changing a size here takes effect only
        /// before the first read. For example, the first read of hux_info_20x20 adds a 20 by 20
        /// bitmap, and every later read returns that same object.
        /// </summary>
        private static Bitmap Blank(string name, int width, int height)
        {
            if (!Images.TryGetValue(name, out var image))
            {
                // The assignment both stores the new bitmap and sets image, so the instance that
                // is cached is the one returned. Because the instance is shared, a caller that
                // disposes it leaves every other holder with a disposed bitmap.
                Images[name] = image = new Bitmap(width, height);
            }
            return image;
        }
    }
}
