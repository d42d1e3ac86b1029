using System.Drawing;
using System.Drawing.Drawing2D;

namespace ERP_Backend.Shared.Util
{
    public static class ImageResizer
    {
        /// <summary>
        /// Resize the image to the specified width and height.
        /// </summary>
        /// <param name="image">The image to resize.</param>
        /// <param name="width">The width to resize to.</param>
        /// <param name="height">The height to resize to.</param>
        /// <returns>The resized image.</returns>
        public static Bitmap ResizeImage(Bitmap image, int width, int height)
        {
            return resizeImage(image, new Size(width, height));
        }

        public static Bitmap ResizeImage(Bitmap image, Size newSize)
        {
            return resizeImage(image, newSize);
        }

        private static Bitmap resizeImage(Bitmap image, Size newSize)
        {
            double ratio = 0;
            int offsetX = 0, offsetY = 0;
            if (image.Width / Convert.ToDouble(newSize.Width) > image.Height / Convert.ToDouble(newSize.Height))
                ratio = Convert.ToDouble(image.Width) / Convert.ToDouble(newSize.Width);
            else
                ratio = Convert.ToDouble(image.Height) / Convert.ToDouble(newSize.Height);


            Bitmap newImage;
            Size safeSize = new Size((int)(image.Width / ratio), (int)(image.Height / ratio));
            newImage = new Bitmap(newSize.Width, newSize.Height);
            offsetX = (newSize.Width - safeSize.Width) / 2;
            offsetY = (newSize.Height - safeSize.Height) / 2;
            using (Graphics graphics = Graphics.FromImage(newImage))
            {
                //*** Set Interpolation as prefered.  There are more modes then high/low
                graphics.SmoothingMode = SmoothingMode.HighQuality;
                graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
                graphics.PixelOffsetMode = PixelOffsetMode.HighQuality;
                Rectangle destRect = new Rectangle(offsetX, offsetY, safeSize.Width, safeSize.Height);
                graphics.DrawImage(image, destRect, new Rectangle(0, 0, image.Width, image.Height), GraphicsUnit.Pixel);
                return newImage;
            }
        }
    }
}
