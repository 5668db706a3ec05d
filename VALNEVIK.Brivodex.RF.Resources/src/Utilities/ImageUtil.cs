/*
 * Caches WPF images loaded from this assembly's resources, using one shared instance and one
 * BitmapImage per normalised path.
 */
using System;
using System.Collections.Generic;
using System.Windows.Media.Imaging;

namespace VALNEVIK.Brivodex.RF.Resources.Utilities
{
    public class ImageUtil
    {
        public static ImageUtil Instance = new ImageUtil();

        Dictionary<string, BitmapImage> Images = new Dictionary<string, BitmapImage>();

        private ImageUtil() { }

        public BitmapImage GetImage(string imageResourcePath)
        {

            BitmapImage image = null;
            // Backslashes become slashes and one leading slash is removed, so "\Images\a.png" and
            // "Images/a.png" share a cache entry.
            imageResourcePath = imageResourcePath.Replace("\\", "/");

            if (imageResourcePath.StartsWith("/"))
                imageResourcePath = imageResourcePath.Substring(1);

            if (Images.ContainsKey(imageResourcePath))
            {
                image = Images[imageResourcePath];
            }
            else
            {
                string assemblyName = GetType().Assembly.GetName().Name;
                // The pack URI names this class's own assembly, so paths are relative to its
                // resources.
                image = new BitmapImage(new Uri("pack://application:,,,/" + assemblyName + ";component/" + imageResourcePath));
                Images[imageResourcePath] = image;
            }
            return image;
        }
    }
}
