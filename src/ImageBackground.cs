/*
 * Holds a puzzle picture and the hidden objects listed for it in a text file. WorkingImage is an
 * editable Bitmap copy of the base image. RevealObject paints color pixels from ColorImage into
 * that copy, one object rectangle at a time, and leaves the source images unchanged.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;

namespace SharedClasses
{
    public class ImageBackground
    {
        public string Name;
        public Image BlackWhiteImage;
        public Image ColorImage;
        public Image BaseImage;
        public Bitmap WorkingImage;
        public List<HiddenObject> Objects;
        public string filepath;
        public bool IsColor;


        public ImageBackground(string name,Image blackWhiteImage, Image colorImage)
        {
            Name = name;
            BlackWhiteImage = blackWhiteImage;
            ColorImage = colorImage;
            // WorkingImage is copied so that drawing reveals into it never changes
            // BlackWhiteImage.
            WorkingImage = new Bitmap(blackWhiteImage);
            

            
            filepath = System.IO.Path.Combine(AppPaths.BaseFolder, Name + "Objects.txt");
            Objects = LoadObjectsFromFile(filepath, name);

        }

        /// <summary>
        /// ColorImage is loaded in both cases because RevealObject takes its pixels from it.
        /// isColor only decides which image the working copy and BaseImage start from.
        /// </summary>
        public ImageBackground(string name, bool isColor)
        {
            IsColor = isColor;
            Name = name;

            ColorImage = GetImage(name + "Color");

            if (!IsColor)
            {
                BlackWhiteImage = GetImage(name);
                WorkingImage = new Bitmap(BlackWhiteImage);
                BaseImage = BlackWhiteImage;

            }

            else
            {   
                WorkingImage = new Bitmap(ColorImage);
                BaseImage = ColorImage;
            }

            // The objects file sits in BaseFolder. For example, name "forest" gives
            // forestObjects.txt.
            filepath = System.IO.Path.Combine(AppPaths.BaseFolder, Name + "Objects.txt");
            Objects = LoadObjectsFromFile(filepath, name);
        }

        /// <summary>
        /// A missing file gives an empty list. Each non-blank line is read as x,y,w,h,name, and any
        /// fields after the fifth are ignored. For example, "10,20,30,40,lamp" with imageName
        /// "forest" gives Rectangle(10,20,30,40) and the icon name "forestlamp". A non-numeric
        /// coordinate makes int.Parse throw, and a line with fewer than five fields throws on
        /// indexing.
        /// </summary>
        public static List<HiddenObject> LoadObjectsFromFile(string filepath, string imageName)
        {
            var list = new List<HiddenObject>();

            if (!System.IO.File.Exists(filepath))
            {
                return list;
            }
            var lines = File.ReadAllLines(filepath);



            foreach (var l in lines)
            {


                if (string.IsNullOrWhiteSpace(l))
                    continue;

                var pieces = l.Split(',');
                int x = int.Parse(pieces[0]);
                int y = int.Parse(pieces[1]);
                int w = int.Parse(pieces[2]);
                int h = int.Parse(pieces[3]);
                // The name is not trimmed, so spaces after the comma stay part of it and of the
                // icon file name.
                string name = pieces[4];
                var iconFilename = imageName + name;

                Rectangle rect = new Rectangle(x, y, w, h);
                list.Add(new HiddenObject(rect, name, imageName, iconFilename));
            }
            return list;

        }


        /// <summary>
        /// The same rectangle is used as source and destination, so the color pixels land at the
        /// same pixel position in the working image. The object's Found flag is not changed here.
        /// </summary>
        public void RevealObject(HiddenObject obj)
        {
            using (Graphics g = Graphics.FromImage(WorkingImage))
            {
                g.DrawImage(ColorImage, obj.Rect, obj.Rect, GraphicsUnit.Pixel);
            }
        }

        /// <summary>
        /// Extensions are tried in this order, and the first file that exists wins. Null is
        /// returned when none exists.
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
