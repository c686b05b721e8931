using System.Drawing;

namespace DRAVEVIO.Robotics.Paint.TPU.Controls
{
    /// <summary>
    /// A popup question in a box over the screen.
    /// </summary>
    public class TpuPopupMessage : TpuPopupBase
    {
        public TpuPopupMessage(string text, Buttons buttons, Buttons defaultButton, object tag)
            : base(text, buttons, defaultButton, tag)
        {
            Size = new Size(260, 120);
        }
    }
}
