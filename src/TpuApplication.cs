/*
 * Hosts one reset-controller screen above a message line and a three-button shortcut bar in a 320
 * by 252 window. PC key presses pass through ProcessCmdKey to Hardware, which raises KeyChar back
 * into the open screen, and key releases clear Hardware's pressed state. A hardware reset queues
 * OpenScreen on the UI thread, which closes, removes and disposes the old screen before opening a
 * new one. The shortcut bar is pointed at each new screen.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DRAVEVIO.Robotics.Paint.TPU.Controls;
using DRAVEVIO.Robotics.Paint.TPU.Hardware;
using DRAVEVIO.Robotics.Paint.TPU.Screens.RestartController;

namespace DRAVEVIO.Robotics.Paint.TPU
{
    /// <summary>
    /// The pendant application window: the screen, a message line under it and the shortcut bar.
    /// The PC keyboard stands for the pendant keys.
    /// </summary>
    public class TpuApplication : Form
    {
        /// <summary>
        /// Only these PC keys act as pendant keys. Shift stands for the left shift, and no key maps
        /// to RShift.
        /// </summary>
        private static readonly Dictionary<Keys, enumKeys> PendantKeys = new Dictionary<Keys, enumKeys>
        {
            { Keys.Up, enumKeys.Up },
            { Keys.Down, enumKeys.Down },
            { Keys.Enter, enumKeys.OK },
            { Keys.ShiftKey, enumKeys.LShift }
        };

        private readonly Label _messageLine = new Label();
        private readonly TpuShortcutBar _shortcutBar = new TpuShortcutBar();
        private TpuWndResetController _screen;

        public TpuApplication(Controller.IRC5.Controller controller)
        {
            Controller = controller;
            // BeginInvoke defers the reopen to the UI thread's queue, so the reset may be called
            // from any thread and never rebuilds the screen inside the call that caused it.
            Hardware = new Hardware.Hardware(delegate { BeginInvoke(new MethodInvoker(OpenScreen)); });
            Hardware.KeyChar += delegate(object sender, TpuKeyEventArgs e) { _screen.KeyChar(e); };
            Text = "TPU";
            ClientSize = new Size(320, 252);
            KeyPreview = true;
            _messageLine.Name = "messageLine";
            _messageLine.SetBounds(0, 192, 320, 20);
            _shortcutBar.SetBounds(0, 212, 320, 40);
            Controls.Add(_messageLine);
            Controls.Add(_shortcutBar);
            OpenScreen();
            // Needs OpenScreen to have run, as the captions come from the screen's resources. The
            // captions stay as first set after later reopens.
            _shortcutBar.SetShortcuts(
                new TpuShortcutBar.TpuShortcut("Advanced", _screen.GetString("Advanced")),
                new TpuShortcutBar.TpuShortcut("ResetSC", _screen.GetString("ResetSC")),
                new TpuShortcutBar.TpuShortcut("Restart", _screen.GetString("Restart")));
        }

        /// <summary>The connected robot controller.</summary>
        public Controller.IRC5.Controller Controller { get; private set; }

        public Hardware.Hardware Hardware { get; private set; }

        /// <summary>Opens the screen anew, closing the one open.</summary>
        private void OpenScreen()
        {
            CloseScreen();
            _screen = new TpuWndResetController();
            Controls.Add(_screen);
            _shortcutBar.Screen = _screen;
            _screen.Open(this);
        }

        private void CloseScreen()
        {
            if (_screen == null)
                return;
            _screen.Close();
            Controls.Remove(_screen);
            _screen.Dispose();
        }

        /// <summary>Shows the message on the message line; safe from any thread.</summary>
        internal void ShowMessage(string text, enumIndicatorType indicator)
        {
            BeginInvoke(new MethodInvoker(delegate
            {
                _messageLine.Text = text;
                _messageLine.ForeColor = indicator == enumIndicatorType.Error ? Color.Red : Color.Black;
            }));
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            enumKeys key;
            // While a popup is up, keys take the normal dialog path, so the popup's buttons get
            // Enter and the arrows. Masking with KeyCode drops modifiers, so Shift+Up still counts
            // as Up.
            if (_screen.Popup != null || !PendantKeys.TryGetValue(keyData & Keys.KeyCode, out key))
                return base.ProcessCmdKey(ref msg, keyData);
            Hardware.PressKey(key);
            return true;
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            enumKeys key;
            if (PendantKeys.TryGetValue(e.KeyCode, out key))
                Hardware.ReleaseKey(key);
            base.OnKeyUp(e);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            CloseScreen();
            base.OnFormClosed(e);
        }
    }
}
