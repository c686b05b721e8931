using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DRAVEVIO.Robotics.Paint.Drawing;
using DRAVEVIO.Robotics.Paint.TPU.Controls.Internal;

namespace DRAVEVIO.Robotics.Paint.TPU.Controls
{
    /// <summary>
    /// Base of the pendant's controls: paints through DoDrawGraphics.
    /// </summary>
    public class TpuControlBase : Control
    {
        /// <summary>Folder of the controls' images, ending with a separator.</summary>
        public static readonly string ResourceFolder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Resources") + Path.DirectorySeparatorChar;

        protected bool m_bTpuCanFocus = true;
        protected TpuSkin m_Skin = TpuSkin.Default;

        public BorderFrame BorderFrame { get; set; }

        /// <summary>No background of its own: what lies under it shows.</summary>
        public bool Transparent { get; set; }

        protected bool TpuFocused
        {
            get { return m_bTpuCanFocus && Focused; }
        }

        /// <summary>A window made before the control had its parent is made anew under it.</summary>
        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            if (IsHandleCreated)
                DestroyHandle();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            DoDrawGraphics(new DrawEventArgs(e.Graphics), ClientRectangle);
        }

        protected virtual void DoDrawGraphics(DrawEventArgs e, Rectangle rcClient)
        {
            if (!Transparent)
            {
                e.Graphics.FillRectangle(Enabled ? m_Skin.GetBackground(false, TpuFocused) : m_Skin.Controls.BackgroundBrushDisabled, rcClient);
            }
            if (BorderFrame == BorderFrame.Raised)
            {
                ControlPaint.DrawBorder3D(e.Graphics, rcClient, Border3DStyle.Raised);
            }
        }
    }
}
