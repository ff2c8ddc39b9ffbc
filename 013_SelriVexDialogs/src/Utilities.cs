/*
 * Resizes, centers and JPEG-encodes images with System.Drawing. ResizeToFit works out a target
 * size that keeps the aspect ratio and passes it to ResizeImage, which does the drawing.
 * GetQualityImage can then turn an image into JPEG bytes at a chosen quality. Each method returns
 * a new bitmap or array, and the caller is responsible for disposing returned bitmaps.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;

namespace SelriVex.Dialogs
{
    public class Utilities
    {
        public const int fotoMaxHeight = 1080;
        public const int fotoMaxWidth = 840;

        /// <summary>
        /// used to resize members images
        /// </summary>
        public static Image ResizeImage(Image img, int width, int height)
        {
            int originalWidth = img.Width;
            int originalHeight = img.Height;
            int canwidth = width;
            int canheight = height;
            // The output is exactly width by height and the source is stretched to fill it, so the
            // aspect ratio holds only when the caller passes matching dimensions, as ResizeToFit
            // does.
            Bitmap canvasBitmap = new Bitmap(canwidth, canheight);
            Graphics graph = Graphics.FromImage(canvasBitmap);
            graph.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
            graph.DrawImage(img, 0, 0, width, height);
            graph.Dispose();

            return canvasBitmap;
        }

        /// <summary>
        /// centers image on a canvas of the given size filled with the back color
        /// </summary>
        private static Image ResizeCanvas(Image im, int canvasWidth, int canvasHeight, Color backColor)
        {
            Bitmap newImage = new Bitmap(canvasWidth, canvasHeight);
            Graphics g = Graphics.FromImage(newImage);
            using (SolidBrush brush = new SolidBrush(backColor))
            {
                g.FillRectangle(brush, 0, 0, canvasWidth, canvasHeight);
            }
            // These offsets center the image. For example, a 600-wide image on an 840-wide canvas
            // starts at x=120. A larger image gets a negative offset and its edges are cut off.
            g.DrawImage(im, (canvasWidth - im.Width) / 2, (canvasHeight - im.Height) / 2, im.Width, im.Height);
            return newImage;
        }

        /// <summary>
        /// resizes image to fit with given width and height
        /// </summary>
        public static Image ResizeToFit(Image image, int maxWidth, int maxHeight)
        {
            int resizedHeight = 0;
            int resizedWidth = 0;
            float wRatio = 0;
            float hRatio = 0;

            wRatio = (float)image.Width / (float)maxWidth;
            hRatio = (float)image.Height / (float)maxHeight;
            // The axis with the larger ratio is set to its maximum, and the other is divided by
            // the same ratio. For example, 1600x900 into 840x1080 gives wRatio≈1.905, so the
            // result is 840 by 900/1.905≈472. Smaller images are enlarged the same way.
            if (wRatio > hRatio)
            {
                resizedWidth = maxWidth;
                resizedHeight = Convert.ToInt32(image.Height / wRatio);
            }
            else
            {
                resizedHeight = maxHeight;
                resizedWidth = Convert.ToInt32(image.Width / hRatio);
            }

            return ResizeImage(image, resizedWidth, resizedHeight);
        }

        /// <summary>
        /// trimming of member image by reducing image quality
        /// </summary>
        public static byte[] GetQualityImage(Image image, long quality)
        {
            // First throws InvalidOperationException if no JPEG encoder is installed.
            ImageCodecInfo jpegEncoder = ImageCodecInfo.GetImageEncoders().First(c => c.FormatID == ImageFormat.Jpeg.Guid);
            // Quality runs from 0 to 100, and lower values give smaller output.
            EncoderParameters parameters = new EncoderParameters { Param = new[] {new EncoderParameter(Encoder.Quality, quality)} };
            var memoryStream = new MemoryStream();
            image.Save(memoryStream, jpegEncoder, parameters);
            // ToArray copies only the bytes written, so the array length is the encoded size.
            return memoryStream.ToArray();
        }
    }
}
