/*
 * Splits its width evenly among the shortcuts it is given. Each click goes to the Screen set at
 * click time through OnTpuCommand, passing the shortcut so the screen can tell shortcuts apart by
 * ID.
 */
using System.Windows.Forms;

namespace DRAVEVIO.Robotics.Paint.TPU.Controls
{
    /// <summary>
    /// The pendant's bar of command buttons under the screen.
    /// </summary>
    public class TpuShortcutBar : Panel
    {
        /// <summary>The screen that the shortcuts command.</summary>
        public TpuGuiBase Screen { get; set; }

        public void SetShortcuts(params TpuShortcut[] shortcuts)
        {
            // Integer division: 320 pixels over three shortcuts gives 106 each, leaving 2 pixels
            // unused at the right. An empty list divides by zero.
            int width = Width / shortcuts.Length;
            for (int i = 0; i < shortcuts.Length; i++)
            {
                TpuShortcut shortcut = shortcuts[i];
                shortcut.SetBounds(i * width, 0, width, Height);
                shortcut.Click += delegate { Screen.OnTpuCommand(shortcut); };
                Controls.Add(shortcut);
            }
        }

        public class TpuShortcut : Button
        {
            public TpuShortcut(string id, string caption)
            {
                ID = id;
                Name = id;
                Text = caption;
            }

            public string ID { get; private set; }
        }
    }
}
