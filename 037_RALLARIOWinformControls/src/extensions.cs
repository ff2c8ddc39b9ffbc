using System;
using System.Linq;
using System.IO;
using System.Drawing;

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
                    // the same format.
                    image.Save(ms, image.RawFormat);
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
                using (MemoryStream ms = new MemoryStream(buffer, 0, buffer.Length))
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
