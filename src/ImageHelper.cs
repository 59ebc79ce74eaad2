/*
 * Loads an image as a new Bitmap and disposes the file-backed original, so the file isn't kept
 * open. An empty or missing path returns null.
 */
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;

namespace SharedClasses
{
    public static class ImageHelper
    {
        public static Image LoadUnlocked(string path)
        {
            if (string.IsNullOrEmpty(path) || !File.Exists(path)) return null;

            using (var img = Image.FromFile(path))
            {
                return new Bitmap(img);
            }
        }
    }
}
