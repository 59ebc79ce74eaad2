/*
 * Resolves a Data folder three levels above the application's base directory and exposes fixed
 * paths under it for pages, images, object icons and gaze data. The static constructor runs before
 * any of these fields is first read, so the folders and the pages file exist by the time any
 * caller uses them.
 */
using System;
using System.IO;

namespace SharedClasses
{
    public static class AppPaths
    {
        public static readonly string BaseFolder;
        public static readonly string Pages;
        public static readonly string ImageFolder;
        public static readonly string ObjectFolder;
        public static readonly string DataFolder;

        static AppPaths()
        {
            // GetFullPath collapses the ".." segments into an absolute path, so the combined paths
            // below are absolute too.
            BaseFolder =  System.IO.Path.GetFullPath(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"..\..\..\Data"));
            Pages = Path.Combine(BaseFolder, "pages.txt");
            ImageFolder = Path.Combine(BaseFolder, "images");
            ObjectFolder = Path.Combine(ImageFolder, "objects");
            DataFolder = Path.Combine(BaseFolder, "gazeData");
            // CreateDirectory does nothing when the folder already exists, so running this at
            // every start is harmless.
            Directory.CreateDirectory(BaseFolder);
            Directory.CreateDirectory(ImageFolder);
            Directory.CreateDirectory(ObjectFolder);
            Directory.CreateDirectory(DataFolder);

            // An existing pages file is left untouched; only a missing one is created, and it
            // starts empty.
            if (!File.Exists(Pages))
            {
                File.WriteAllText(Pages, "");
            }
        }
    }
}
