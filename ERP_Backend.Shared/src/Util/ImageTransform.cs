/*
 * Encodes a bitmap as PNG bytes in memory and returns them as a Base64 string.
 */
using System.Drawing;

namespace ERP_Backend.Shared.Util
{
    public static class ImageTransform
    {
        public static string ToBase64(Bitmap image)
        {
            MemoryStream memory = new MemoryStream();
            // PNG is written whatever the bitmap's source format was.
            image.Save(memory, System.Drawing.Imaging.ImageFormat.Png);
            byte[] bytes = memory.ToArray();
            return Convert.ToBase64String(bytes);

        }
    }
}
