/*
 * Carries the pendant key that went down to handlers of the Hardware KeyChar event.
 */
using System;

namespace DRAVEVIO.Robotics.Paint.TPU.Hardware
{
    public class TpuKeyEventArgs : EventArgs
    {
        public TpuKeyEventArgs(enumKeys keyData)
        {
            KeyData = keyData;
        }

        public enumKeys KeyData { get; private set; }
    }
}
