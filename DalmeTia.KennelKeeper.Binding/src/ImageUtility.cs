using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;

namespace DalmeTia.KennelKeeper.Binding
{
    /// <summary>
    /// Scales pictures to fit a box while keeping their aspect ratio.
    /// </summary>
    public static class ImageUtility
    {
        /// <summary>
        /// Decodes the picture, scales it to fit the bounds and returns it encoded as JPEG.
        /// </summary>
        public static byte[] ZoomImageToBounds(byte[] data, int width, int height)
        {
            using (MemoryStream input = new MemoryStream(data))
            using (Image image = Image.FromStream(input))
            using (Image zoomed = ZoomImageToBounds(image, width, height))
            using (MemoryStream output = new MemoryStream())
            {
                zoomed.Save(output, ImageFormat.Jpeg);
                return output.ToArray();
            }
        }

        /// <summary>
        /// Returns a new bitmap as large as fits within width by height with the image's aspect
        /// ratio; smaller images are enlarged. For example, 800x600 into 400x400 gives 400x300.
        /// </summary>
        public static Image ZoomImageToBounds(Image image, int width, int height)
        {
            double scale = Math.Min((double)width / image.Width, (double)height / image.Height);
            int zoomedWidth = Math.Max(1, (int)Math.Round(image.Width * scale));
            int zoomedHeight = Math.Max(1, (int)Math.Round(image.Height * scale));

            Bitmap bitmap = new Bitmap(zoomedWidth, zoomedHeight);

            using (Graphics gfx = Graphics.FromImage(bitmap))
            {
                gfx.InterpolationMode = InterpolationMode.HighQualityBicubic;
                gfx.DrawImage(image, 0, 0, zoomedWidth, zoomedHeight);
            }

            return bitmap;
        }
    }
}
