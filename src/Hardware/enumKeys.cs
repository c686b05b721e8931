/*
 * The pendant keys that Hardware records as held down.
 */
namespace DRAVEVIO.Robotics.Paint.TPU.Hardware
{
    public enum enumKeys
    {
        Up,
        Down,
        OK,
        LShift,
        RShift
    }
}
