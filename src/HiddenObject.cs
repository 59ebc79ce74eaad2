/*
 * Describes one findable object on a page: its rectangle, name, found flag, look counter and two
 * optional icons. The icons are loaded from a per-page subfolder of the object folder.
 */
using System.IO;
using System.Drawing;

namespace SharedClasses
{
    public class HiddenObject
    {
        public Rectangle Rect;
        public bool Found = false;
        public string Name;
        public int Lookcounter;
        public Image KeyIcon;
        public Image ColorIcon;
        public string pageName;

        public HiddenObject(Rectangle rect, string name, string pageName, string IconFileName)
        {
            Rect = rect;
            Name = name;
            this.pageName = pageName;
            // For page "forest" and icon name "forestlamp", this looks for
            // objects/forest/forestlamp.png and forestlampColor.png.
            string iconPath = System.IO.Path.Combine(AppPaths.ObjectFolder, pageName, IconFileName + ".png");
            string iconPathColor = System.IO.Path.Combine(AppPaths.ObjectFolder, pageName, IconFileName + "Color.png");

            // A missing icon file leaves that icon null, so code that draws icons must allow for
            // it.
            if (System.IO.File.Exists(iconPath))
            {
                KeyIcon = Image.FromFile(iconPath);
            }
            
            if (System.IO.File.Exists(iconPathColor))
            {
                ColorIcon = Image.FromFile(iconPathColor);
            }

        }
    }
    
}
