using System.Drawing;
using System.Drawing.Imaging;

namespace com.talnelin.MotorBuddy.Utility
{
    /// <summary>
    /// Picture helpers
    /// </summary>
    public static class ImageUtility
    {
        /// <summary>
        /// The greyed picture of a buddy that is not connected
        /// </summary>
        /// <param name="image">The picture of the buddy</param>
        /// <returns>A grey copy of the picture</returns>
        public static Bitmap processImage(Bitmap image)
        {
            Bitmap grey = new Bitmap(image.Width, image.Height);
            ColorMatrix matrix = new ColorMatrix(new float[][] {
                new float[] { 0.3f, 0.3f, 0.3f, 0, 0 },
                new float[] { 0.59f, 0.59f, 0.59f, 0, 0 },
                new float[] { 0.11f, 0.11f, 0.11f, 0, 0 },
                new float[] { 0, 0, 0, 0.5f, 0 },
                new float[] { 0, 0, 0, 0, 1 } });
            using (ImageAttributes attributes = new ImageAttributes())
            using (Graphics graphics = Graphics.FromImage(grey))
            {
                attributes.SetColorMatrix(matrix);
                graphics.DrawImage(image, new Rectangle(0, 0, image.Width, image.Height), 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, attributes);
            }
            return grey;
        }
    }
}
