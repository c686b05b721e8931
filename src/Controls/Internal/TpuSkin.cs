/*
 * Supplies the brushes that controls fill their background with. TpuControlBase starts from the
 * one shared Default instance, and GetBackground picks the highlight brush for a selected or
 * focused control.
 */
using System.Drawing;

namespace DRAVEVIO.Robotics.Paint.TPU.Controls.Internal
{
    /// <summary>
    /// The pendant's colours for its controls.
    /// </summary>
    public class TpuSkin
    {
        public static readonly TpuSkin Default = new TpuSkin();

        public readonly ControlBrushes Controls = new ControlBrushes();

        public Brush GetBackground(bool selected, bool focused)
        {
            return selected || focused ? Controls.BackgroundBrushHighlight : Controls.BackgroundBrush;
        }

        public class ControlBrushes
        {
            public readonly Brush BackgroundBrush = Brushes.White;
            public readonly Brush BackgroundBrushHighlight = Brushes.LightSteelBlue;
            /// <summary>
            /// Used in place of GetBackground when the control is disabled.
            /// </summary>
            public readonly Brush BackgroundBrushDisabled = Brushes.Gainsboro;
        }
    }
}
