using System.Drawing;

namespace DRAVEVIO.Robotics.Paint.Drawing
{
    public static class Drawing
    {
        /// <summary>
        /// Size of the text drawn with the font, rounded up to whole pixels.
        /// </summary>
        public static Size MeasureStringEx(Graphics graphics, string text, Font font)
        {
            return Size.Ceiling(graphics.MeasureString(text, font));
        }

        public static void DrawText(Graphics graphics, string text, Font font, Brush brush, Rectangle rect, StringFormat format)
        {
            graphics.DrawString(text, font, brush, rect, format);
        }
    }
}
