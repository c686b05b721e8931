using System;
using System.Collections.Generic;
using DRAVEVIO.Robotics.Paint.Logging;

namespace DRAVEVIO.Robotics.Paint.TPU.Hardware
{
    /// <summary>
    /// The pendant's hardware layer: its keys, and its reset.
    /// </summary>
    public class Hardware
    {
        private readonly List<enumKeys> _pressedKeys = new List<enumKeys>();
        private readonly Action _restartPendant;

        /// <summary>A pendant key went down.</summary>
        public event EventHandler<TpuKeyEventArgs> KeyChar;

        public Hardware(Action restartPendant)
        {
            _restartPendant = restartPendant;
        }

        public void PressKey(enumKeys key)
        {
            if (!_pressedKeys.Contains(key))
                _pressedKeys.Add(key);
            if (KeyChar != null)
                KeyChar(this, new TpuKeyEventArgs(key));
        }

        public void ReleaseKey(enumKeys key)
        {
            _pressedKeys.Remove(key);
        }

        public bool IsKeyPressed(enumKeys key)
        {
            return _pressedKeys.Contains(key);
        }

        /// <summary>
        /// Resets the pendant, as after a controller restart: the pendant program starts over,
        /// connects to the controller again and opens its screen anew.
        /// </summary>
        public void Reset()
        {
            Log.Msg(Log.Severity.Normal, "Pendant reset");
            _restartPendant();
        }
    }
}
