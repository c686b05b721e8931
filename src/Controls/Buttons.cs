using System;

namespace DRAVEVIO.Robotics.Paint.TPU.Controls
{
    /// <summary>
    /// The answer buttons of a popup (Yes, Go, No) and their positions (Left, Right).
    /// </summary>
    [Flags]
    public enum Buttons
    {
        Yes = 1,
        No = 2,
        Go = 4,
        Left = 8,
        Right = 16
    }
}
