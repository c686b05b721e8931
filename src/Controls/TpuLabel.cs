/*
 * Draws its Text in black inside the client area, over the base background, aligned by Alignment
 * and LineAlignment. It repaints whenever the text changes.
 */
using System;
using System.Drawing;
using DRAVEVIO.Robotics.Paint.Drawing;

namespace DRAVEVIO.Robotics.Paint.TPU.Controls
{
    public class TpuLabel : TpuControlBase
    {
        public TpuLabel()
        {
            // A label never shows the focus highlight: TpuFocused stays false, so the base fills
            // the plain background.
            m_bTpuCanFocus = false;
        }

        public StringAlignment Alignment { get; set; }
        public StringAlignment LineAlignment { get; set; }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            Invalidate();
        }

        protected override void DoDrawGraphics(DrawEventArgs e, Rectangle rcClient)
        {
            base.DoDrawGraphics(e, rcClient);
            using (StringFormat format = new StringFormat())
            {
                format.Alignment = Alignment;
                format.LineAlignment = LineAlignment;
                Drawing.Drawing.DrawText(e.Graphics, Text, Font, GdiProxy.BlackBrush, rcClient, format);
            }
        }
    }
}
