/*
 * Describes one restart option as a display name, a description, a controller restart mode and a
 * UAS string. Granted starts false and changes only through the internal SetGranted, so code
 * outside the assembly can read it but not set it.
 */
namespace DRAVEVIO.Robotics.Paint.TPU.Screens.RestartController
{
    public class RestartMode
    {
        public RestartMode(string name, string description, Controller.IRC5.RestartMode mode)
            : this(name, description, mode, string.Empty)
        {
        }

        public RestartMode(string name, string description, Controller.IRC5.RestartMode mode, string uas)
        {
            Name = name;
            Description = description;
            Mode = mode;
            UAS = uas;
        }

        public string Name { get; private set; }
        public string UAS { get; private set; }
        public bool Granted { get; private set; }
        public string Description { get; private set; }
        public Controller.IRC5.RestartMode Mode { get; private set; }

        internal void SetGranted(bool val)
        {
            Granted = val;
        }
    }
}
