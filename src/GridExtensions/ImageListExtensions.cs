/*
 * Adds an icon to an image list under a string key by converting it to a bitmap and naming the
 * last entry.
 */
namespace GridExtensions
{
    using System.Windows.Forms;
    using System.Drawing;

    public static class ImageListExtensions
    {
        // Extension
        public static void AddIconWithKey(this ImageList.ImageCollection images, string key, Icon icon) {
            images.Add(icon.ToBitmap());
            images.SetKeyName(images.Count - 1, key);
        }
    }
}
