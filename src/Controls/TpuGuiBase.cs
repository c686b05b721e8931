/*
 * Gives screens their life cycle: Open stores the application, then runs TpuActivate and
 * TpuInitializeDataFinished in that order, and Close runs TpuDeinitializeData. Derived screens
 * override these hooks and OnTpuKeyChar, which gets keys only while no popup is shown. Key state
 * and messages go through the stored application, so those helpers need Open to have run.
 */
using System.Resources;
using System.Threading;
using System.Windows.Forms;
using DRAVEVIO.Robotics.Paint.TPU.Hardware;

namespace DRAVEVIO.Robotics.Paint.TPU.Controls
{
    /// <summary>
    /// Base of the pendant's screens: their life, keys, popups, messages, jobs and strings.
    /// </summary>
    public class TpuGuiBase : UserControl
    {
        public delegate void WorkHandler(object data);

        /// <summary>The pendant application that shows the screen.</summary>
        protected TpuApplication m_iTpuApplication;
        /// <summary>
        /// Made on first use from the screen's runtime type, so each derived screen reads its own
        /// resources.
        /// </summary>
        private ResourceManager _resources;

        /// <summary>The popup shown over the screen, null when none.</summary>
        internal TpuPopupBase Popup { get; private set; }

        internal void Open(TpuApplication application)
        {
            m_iTpuApplication = application;
            TpuActivate();
            TpuInitializeDataFinished(null);
        }

        internal void Close()
        {
            TpuDeinitializeData();
        }

        internal void KeyChar(TpuKeyEventArgs tpuKey)
        {
            // The hook's return value is ignored here.
            if (Popup == null)
                OnTpuKeyChar(tpuKey);
        }

        protected virtual void TpuActivate()
        {
        }

        protected virtual void TpuInitializeDataFinished(object data)
        {
        }

        protected virtual void TpuDeinitializeData()
        {
        }

        public virtual void OnTpuCommand(TpuShortcutBar.TpuShortcut sender)
        {
        }

        protected virtual bool OnTpuKeyChar(TpuKeyEventArgs tpuKey)
        {
            return false;
        }

        protected bool TpuKeyPressed(enumKeys key)
        {
            return m_iTpuApplication.Hardware.IsKeyPressed(key);
        }

        protected void TpuShowPopup(TpuPopupBase tpuPopup)
        {
            Popup = tpuPopup;
            // The popup leaves the screen and Popup is cleared before TpuPopupFinished runs, so
            // the hook may show another popup. Disposal comes last, so the hook can still read
            // Result and Tag.
            tpuPopup.Answered += delegate
            {
                Controls.Remove(tpuPopup);
                Popup = null;
                TpuPopupFinished(tpuPopup);
                tpuPopup.Dispose();
            };
            Controls.Add(tpuPopup);
            tpuPopup.BringToFront();
        }

        protected virtual void TpuPopupFinished(TpuPopupBase tpuPopup)
        {
        }

        /// <summary>Runs the handler with the data as a background job, off the UI thread.</summary>
        protected void QueueJob(WorkHandler handler, object data)
        {
            // The handler runs on a pool thread and must not touch controls directly;
            // TpuShowMessage marshals its work to the UI thread.
            ThreadPool.QueueUserWorkItem(delegate { handler(data); });
        }

        protected void TpuShowMessage(string text, enumIndicatorType indicator)
        {
            m_iTpuApplication.ShowMessage(text, indicator);
        }

        protected void EnableView(bool enable)
        {
            Enabled = enable;
        }

        /// <summary>The screen's localized text: its .resx.</summary>
        public string GetString(string key)
        {
            if (_resources == null)
                _resources = new ResourceManager(GetType());
            return _resources.GetString(key);
        }
    }
}
