using System;
using System.Linq;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;

namespace RALLARIO.Winform.Controls
{
    public static class Extensions
    {
        public static string ToBase64String(this Image image)
        {
            try
            {
                string result = string.Empty;
                using (MemoryStream ms = new MemoryStream())
                {
                    // RawFormat keeps the image's own encoding, so the Base64 text round-trips in
                    // the same format; in-memory bitmaps have no encoder and are written as PNG.
                    ImageFormat format = image.RawFormat.Guid == ImageFormat.MemoryBmp.Guid ? ImageFormat.Png : image.RawFormat;
                    image.Save(ms, format);
                    result = Convert.ToBase64String(ms.ToArray());
                }
                return result;
            }
            catch
            {
                throw;
            }
        }
        public static Image ImageFromBase64String(this string text)
        {
            try
            {
                Image result = null;
                // Throws on null text or text that is not valid Base64.
                byte[] buffer = Convert.FromBase64String(text);
                // The stream must stay open for the lifetime of the image, so it is not disposed here.
                MemoryStream ms = new MemoryStream(buffer, 0, buffer.Length);
                {
                    // True applies the color management data embedded in the image.
                    result = Image.FromStream(ms, true);
                }
                return result;
            }
            catch
            {
                throw;
            }
        }
    }
}
