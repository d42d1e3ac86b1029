using System.Drawing;
using System.Drawing.Drawing2D;

namespace ERP_Backend.Shared.Util
{
    public static class ImageResizer
    {
        /// <summary>
        /// Resize the image to the specified width and height.
        /// </summary>
        /// <param name="mg">The image to resize.</param>
        /// <param name="width">The width to resize to.</param>
        /// <param name="height">The height to resize to.</param>
        /// <returns>The resized image.</returns>
        public static Bitmap ResizeImage(Bitmap mg, int width, int height)
        {
            return resizeImage(mg, new Size(width, height));
        }

        public static Bitmap ResizeImage(Bitmap mg, Size newSize)
        {
            return resizeImage(mg, newSize);
        }

        private static Bitmap resizeImage(Bitmap mg, Size newSize)
        {
            double ratio = 0;
            int newWidth = 0, newHeight = 0;
            if (mg.Width / Convert.ToDouble(newSize.Width) > mg.Height / Convert.ToDouble(newSize.Height))
                ratio = Convert.ToDouble(mg.Width) / Convert.ToDouble(newSize.Width);
            else
                ratio = Convert.ToDouble(mg.Height) / Convert.ToDouble(newSize.Height);


            Bitmap newImage;
            Size safeSize = new Size((int)(mg.Width / ratio), (int)(mg.Height / ratio));
            newImage = new Bitmap(newSize.Width, newSize.Height);
            newWidth = (newSize.Width - safeSize.Width) / 2;
            newHeight = (newSize.Height - safeSize.Height) / 2;
            using (Graphics gdest = Graphics.FromImage(newImage))
            {
                //*** Set Interpolation as prefered.  There are more modes then high/low
                gdest.SmoothingMode = SmoothingMode.HighQuality;
                gdest.InterpolationMode = InterpolationMode.HighQualityBicubic;
                gdest.PixelOffsetMode = PixelOffsetMode.HighQuality;
                Rectangle destRect = new Rectangle(newWidth, newHeight, safeSize.Width, safeSize.Height);
                gdest.DrawImage(mg, destRect, new Rectangle(0, 0, mg.Width, mg.Height), GraphicsUnit.Pixel);
                return newImage;
            }
        }
    }
}
