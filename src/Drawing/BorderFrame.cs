/*
 * Whether a pendant control paints a raised 3D border.
 */
namespace DRAVEVIO.Robotics.Paint.Drawing
{
    public enum BorderFrame
    {
        None,
        Raised
    }
}
