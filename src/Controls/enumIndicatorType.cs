namespace DRAVEVIO.Robotics.Paint.TPU.Controls
{
    /// <summary>
    /// How a message on the pendant is marked.
    /// </summary>
    public enum enumIndicatorType
    {
        None,
        Error
    }
}
