/*
 * Hands out system pens and brushes as shared fields. They are shared instances, so callers must
 * not dispose them.
 */
using System.Drawing;

namespace DRAVEVIO.Robotics.Paint.Drawing
{
    /// <summary>
    /// Pens and brushes shared by all controls.
    /// </summary>
    public static class GdiProxy
    {
        public static readonly Pen GrayPen = Pens.Gray;
        public static readonly Pen BlackPen = Pens.Black;
        public static readonly Pen GreenPen = Pens.Green;
        public static readonly Brush BlackBrush = Brushes.Black;
        public static readonly Brush GrayBrush = Brushes.Gray;
        public static readonly Brush WhiteSmokeBrush = Brushes.WhiteSmoke;
    }
}
