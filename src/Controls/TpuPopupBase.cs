/*
 * Builds a popup from a label that fills the space above a 30-pixel button row. The left button is
 * Go when Go is asked for, else Yes, and it is shown when Yes or Go is asked for; No on the right
 * is shown when No is asked for. A click stores the pressed position in Result and raises
 * Answered, which the showing screen handles. On load, an undocked popup centres itself in its
 * parent and the default button takes the focus.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DRAVEVIO.Robotics.Paint.TPU.Controls
{
    /// <summary>
    /// A question shown over the screen: its text, an answer button on the left (Yes or Go)
    /// and No on the right. Result is the position pressed, Tag the object given.
    /// </summary>
    public class TpuPopupBase : UserControl
    {
        private readonly Button _defaultButton;

        internal event EventHandler Answered;

        public TpuPopupBase(string text, Buttons buttons, Buttons defaultButton, object tag)
        {
            Tag = tag;
            BackColor = Color.WhiteSmoke;
            BorderStyle = BorderStyle.FixedSingle;
            Controls.Add(new TpuLabel { Dock = DockStyle.Fill, Text = text, Transparent = true });
            Panel row = new Panel { Dock = DockStyle.Bottom, Height = 30 };
            Controls.Add(row);
            Button left = AddButton(row, (buttons & Buttons.Go) != 0 ? Buttons.Go : Buttons.Yes, Buttons.Left, (buttons & (Buttons.Yes | Buttons.Go)) != 0);
            Button right = AddButton(row, Buttons.No, Buttons.Right, (buttons & Buttons.No) != 0);
            // Any value but Right picks the left button, even when that button is hidden. For
            // example, buttons Yes|No with defaultButton Right puts the focus on No.
            _defaultButton = defaultButton == Buttons.Right ? right : left;
        }

        public Buttons Result { get; private set; }

        private Button AddButton(Panel row, Buttons answer, Buttons position, bool visible)
        {
            Button button = new Button { Text = answer.ToString(), Name = answer.ToString(), Width = 80, Visible = visible };
            button.Dock = position == Buttons.Left ? DockStyle.Left : DockStyle.Right;
            button.Click += delegate
            {
                Result = position;
                // Answered is raised with no null check, so the popup must be shown through
                // TpuShowPopup, which subscribes before adding it.
                Answered(this, EventArgs.Empty);
            };
            row.Controls.Add(button);
            return button;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (Dock == DockStyle.None)
                Location = new Point((Parent.Width - Width) / 2, (Parent.Height - Height) / 2);
            _defaultButton.Select();
        }

        /// <summary>Enter answers with the focused button.</summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            Button focused = ActiveControl as Button;
            if (keyData == Keys.Enter && focused != null)
            {
                focused.PerformClick();
                return true;
            }
            return base.ProcessDialogKey(keyData);
        }
    }
}
