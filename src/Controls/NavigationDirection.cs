/*
 * Directions in which a list's selection can move, or none.
 */
namespace DRAVEVIO.Robotics.Paint.TPU.Controls
{
    public enum NavigationDirection
    {
        None,
        Up,
        Down,
        PageUp,
        PageDown,
        BigUp,
        BigDown
    }
}
