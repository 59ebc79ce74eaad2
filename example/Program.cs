/*
 * A command-line driver that loads a page by name and stops unless both its black-and-white and
 * colour images exist. It then reveals each hidden object into the working image, saves and
 * reloads the result, and builds a high score from the elapsed time. The stopwatch starts before
 * any loading, so the timed score also covers file loading and saving.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Drawing.Imaging;
using SharedClasses;

namespace Example
{
    public class Program
    {
        /// <summary>
        /// Reveals every hidden object of one page from the Data folder and saves the result as
        /// Data/nameRevealed.png.
        /// </summary>
        public static void Main(string[] args)
        {
            if (args.Length == 0)
            {
                Console.WriteLine("usage: Example.exe <page name> [color]");
                return;
            }

            var watch = Stopwatch.StartNew();
            string name = args[0];
            // Colour mode is used only when the second argument is exactly "color"; any other
            // value, or none, gives black-and-white.
            bool isColor = args.Length > 1 && args[1] == "color";

            var page = new Page(name, name, isColor);
            Console.WriteLine($"page {page}: black-and-white image found: {page.BW != null}, colour image found: {page.Color != null}");
            if (page.BW == null || page.Color == null)
            {
                return;
            }

            var background = new ImageBackground(name, isColor);
            foreach (var obj in background.Objects)
            {
                background.RevealObject(obj);
                obj.Found = true;
                Console.WriteLine($"revealed {obj.Name} at {obj.Rect}: icon loaded: {obj.KeyIcon != null}, colour icon loaded: {obj.ColorIcon != null}");
            }

            string revealedPath = Path.Combine(AppPaths.BaseFolder, name + "Revealed.png");
            background.WorkingImage.Save(revealedPath, ImageFormat.Png);
            // Reloads the saved file so the printed size comes from the file on disk rather than
            // from the in-memory working image.
            var revealed = ImageHelper.LoadUnlocked(revealedPath);
            Console.WriteLine($"saved {revealedPath}: {revealed.Width}x{revealed.Height}");

            var score = new highScore(Environment.UserName, watch.Elapsed.TotalSeconds, name + "Scores.txt");
            Console.WriteLine($"high score: {score.Display}");
        }
    }
}
