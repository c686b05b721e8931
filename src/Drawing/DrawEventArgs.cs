/*
 * Carries the Graphics a control paints with into its DoDrawGraphics override.
 */
using System;
using System.Drawing;

namespace DRAVEVIO.Robotics.Paint.Drawing
{
    public class DrawEventArgs : EventArgs
    {
        public DrawEventArgs(Graphics graphics)
        {
            Graphics = graphics;
        }

        public Graphics Graphics { get; private set; }
    }
}
