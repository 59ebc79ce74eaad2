/*
 * xUnit tests for the shared image classes, run against the real Data folder. Each test writes its
 * own fixture images or text files under the AppPaths folders, then checks how pages, backgrounds,
 * hidden objects, image loading and high scores read them back. The two helpers build solid-colour
 * images, so any pixel read back has a known value. The AppPaths test requires the Data layout to
 * already be present.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using SharedClasses;
using Xunit;

namespace SharedClasses.Tests
{
    public class SharedClassesTests
    {
        /// <summary>
        /// The whole bitmap is cleared to one colour, so every pixel equals that colour; the caller
        /// owns the returned bitmap.
        /// </summary>
        private static Bitmap FilledImage(int width, int height, Color color)
        {
            var bmp = new Bitmap(width, height);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.Clear(color);
            }
            return bmp;
        }

        private static void SaveImage(string path, int width, int height, Color color, ImageFormat format)
        {
            // Creates the target folder first so the save has somewhere to write; the temporary
            // bitmap is disposed once saved.
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            using (var bmp = FilledImage(width, height, color))
            {
                bmp.Save(path, format);
            }
        }

        private static string ImagePath(string name)
        {
            return Path.Combine(AppPaths.ImageFolder, name + ".png");
        }

        [Fact]
        public void AppPaths_LaysOutDataFolderThreeLevelsAboveExe()
        {
            // GetFullPath resolves the ".." steps, so the string comparison works; for example, a
            // base of X/bin/Debug/sub/ gives X/Data.
            string expected = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "Data"));

            Assert.Equal(expected, AppPaths.BaseFolder);
            Assert.True(Directory.Exists(Path.Combine(expected, "images", "objects")));
            Assert.True(Directory.Exists(Path.Combine(expected, "gazeData")));
            Assert.True(File.Exists(Path.Combine(expected, "pages.txt")));
        }

        [Fact]
        public void Page_LoadsImagesPngFirstAndNullWhenMissing()
        {
            // Both testPage.png (4 wide) and testPage.jpg (6 wide) exist, so a width of 4 shows
            // the PNG wins; the colour image exists only as a JPEG (8 wide).
            SaveImage(ImagePath("testPage"), 4, 4, Color.Gray, ImageFormat.Png);
            SaveImage(Path.Combine(AppPaths.ImageFolder, "testPage.jpg"), 6, 6, Color.Gray, ImageFormat.Jpeg);
            SaveImage(Path.Combine(AppPaths.ImageFolder, "testPageColor.jpg"), 8, 8, Color.Red, ImageFormat.Jpeg);

            var page = new Page("Test page", "testPage", false);

            Assert.Equal(4, page.BW.Width);
            Assert.Equal(8, page.Color.Width);
            // A name with no image file gives a null image instead of an exception.
            Assert.Null(new Page("None", "testNoPage", false).BW);
            // ToString returns the display name given first, not the file name.
            Assert.Equal("Test page", page.ToString());
        }

        [Fact]
        public void ImageBackground_LoadsModesAndObjects()
        {
            SaveImage(ImagePath("testBg"), 10, 10, Color.White, ImageFormat.Png);
            SaveImage(ImagePath("testBgColor"), 10, 10, Color.Red, ImageFormat.Png);
            // Object icons sit in a subfolder named after the page, and each file name is the page
            // name plus the object name; "dog" gets no icons.
            SaveImage(Path.Combine(AppPaths.ObjectFolder, "testBg", "testBgcat.png"), 2, 2, Color.Black, ImageFormat.Png);
            SaveImage(Path.Combine(AppPaths.ObjectFolder, "testBg", "testBgcatColor.png"), 2, 2, Color.Red, ImageFormat.Png);
            // The blank middle line must be skipped, which leaves exactly two objects.
            File.WriteAllLines(Path.Combine(AppPaths.BaseFolder, "testBgObjects.txt"), new[] { "1,2,3,4,cat", "", "5,6,2,2,dog" });

            var bw = new ImageBackground("testBg", false);
            var color = new ImageBackground("testBg", true);

            // In black-and-white mode the base image is the black-and-white image itself, while
            // the working image is a separate object that starts with the same white pixels.
            Assert.Same(bw.BlackWhiteImage, bw.BaseImage);
            Assert.NotSame(bw.BlackWhiteImage, bw.WorkingImage);
            Assert.Equal(Color.White.ToArgb(), bw.WorkingImage.GetPixel(0, 0).ToArgb());
            // Colour mode loads no black-and-white image, and the working image starts red.
            Assert.Null(color.BlackWhiteImage);
            Assert.Equal(Color.Red.ToArgb(), color.WorkingImage.GetPixel(0, 0).ToArgb());

            Assert.Equal(2, bw.Objects.Count);
            // The fields are read as x, y, width and height, so "1,2,3,4" becomes that rectangle.
            Assert.Equal(new Rectangle(1, 2, 3, 4), bw.Objects[0].Rect);
            Assert.Equal("dog", bw.Objects[1].Name);
            Assert.Equal("testBg", bw.Objects[1].pageName);
            Assert.NotNull(bw.Objects[0].KeyIcon);
            Assert.NotNull(bw.Objects[0].ColorIcon);
            // Missing icon files leave the icons null rather than failing the load.
            Assert.Null(bw.Objects[1].KeyIcon);
            Assert.Null(bw.Objects[1].ColorIcon);
        }

        [Fact]
        public void LoadObjectsFromFile_ErrorPaths()
        {
            string bad = Path.Combine(AppPaths.BaseFolder, "testBadObjects.txt");

            // A missing objects file yields an empty list.
            Assert.Empty(ImageBackground.LoadObjectsFromFile(Path.Combine(AppPaths.BaseFolder, "testMissing.txt"), "testBad"));
            File.WriteAllText(bad, "1,x,3,4,cat");
            // A non-numeric field and a line with too few fields both throw, rather than the line
            // being skipped.
            Assert.Throws<FormatException>(() => ImageBackground.LoadObjectsFromFile(bad, "testBad"));
            File.WriteAllText(bad, "1,2,3");
            Assert.Throws<IndexOutOfRangeException>(() => ImageBackground.LoadObjectsFromFile(bad, "testBad"));
        }

        [Fact]
        public void RevealObject_CopiesColourInsideRectOnly()
        {
            var blackWhite = FilledImage(10, 10, Color.White);
            var colour = FilledImage(10, 10, Color.Red);
            var background = new ImageBackground("testReveal", blackWhite, colour);

            // The rectangle (2,2,3,3) covers pixels 2 to 4 on each axis, so (3,3) turns red while
            // (6,6) stays white.
            background.RevealObject(new HiddenObject(new Rectangle(2, 2, 3, 3), "cat", "testReveal", "testRevealcat"));

            Assert.Equal(Color.Red.ToArgb(), background.WorkingImage.GetPixel(3, 3).ToArgb());
            Assert.Equal(Color.White.ToArgb(), background.WorkingImage.GetPixel(6, 6).ToArgb());
            // The source black-and-white bitmap keeps its white pixel, so revealing never writes
            // into it.
            Assert.Equal(Color.White.ToArgb(), blackWhite.GetPixel(3, 3).ToArgb());
        }

        [Fact]
        public void LoadUnlocked_CopiesImageOrReturnsNull()
        {
            string path = ImagePath("testUnlocked");
            SaveImage(path, 5, 3, Color.Blue, ImageFormat.Png);

            var image = (Bitmap)ImageHelper.LoadUnlocked(path);

            Assert.Equal(new Size(5, 3), image.Size);
            // (4,2) is the bottom-right pixel of the 5x3 image.
            Assert.Equal(Color.Blue.ToArgb(), image.GetPixel(4, 2).ToArgb());
            // Both an empty path and a missing file give null.
            Assert.Null(ImageHelper.LoadUnlocked(""));
            Assert.Null(ImageHelper.LoadUnlocked(ImagePath("testNoImage")));
        }

        [Fact]
        public void HighScore_DisplayRoundsTimeToTwoDecimals()
        {
            // The invariant culture makes "." the decimal separator, so the expected text does not
            // depend on the machine's culture.
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;

            // Display shows the name, " - " and the time rounded to two decimals: 12.345 is
            // expected as "12.35".
            Assert.Equal("Ann - 12.35", new highScore("Ann", 12.345, "scores.txt").Display);
        }
    }
}
