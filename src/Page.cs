using System.IO;
using System.Drawing;


namespace SharedClasses
{
    public class Page
    {
        public string Display;
        public string Name;
        public Image BW;
        public Image Color;
        public bool isColor;

        /// <summary>
        /// Both images are loaded whatever isColor is, and either one is null when no matching file
        /// exists.
        /// </summary>
        public Page(string display, string name, bool isColor)
        {
            Display = display;
            Name = name;
            BW = GetImage(name);
            Color = GetImage(name + "Color");
            this.isColor = isColor;
        }

        /// <summary>
        /// Returning Display means that anything that formats a Page as text shows its display
        /// label rather than the type name.
        /// </summary>
        public override string ToString()
        {
            return Display;
        }

        /// <summary>
        /// Tries .png, .jpg, .jpeg and .bmp in that order in the image folder, returning the first
        /// file found or null.
        /// </summary>
        public Image GetImage(string resourceName)
        {
            string[] extensions = { ".png", ".jpg", ".jpeg", ".bmp" };
            foreach (var ext in extensions)
            {
                string path = System.IO.Path.Combine(AppPaths.ImageFolder, resourceName + ext);
                if (System.IO.File.Exists(path))
                {
                    return Image.FromFile(path);
                }
            }
            return null;
        }
    }
}
