using System.Windows.Forms;

namespace DRAVEVIO.Robotics.Paint.TPU.Controls
{
    /// <summary>
    /// A popup question over the whole screen.
    /// </summary>
    public class TpuPopupFullscreen : TpuPopupBase
    {
        public TpuPopupFullscreen(string text, Buttons buttons, Buttons defaultButton, object tag)
            : base(text, buttons, defaultButton, tag)
        {
            Dock = DockStyle.Fill;
        }
    }
}
