using DRAVEVIO.Robotics.Paint.TPU.Controls;

namespace DRAVEVIO.Robotics.Paint.TPU.Screens.RobotBase
{
    /// <summary>
    /// Base of the screens of the connected robot.
    /// </summary>
    public class TpuWindowBaseRobot : TpuGuiBase
    {
        /// <summary>The connected robot controller, null when none.</summary>
        protected Controller.IRC5.Controller Controller
        {
            get { return m_iTpuApplication == null ? null : m_iTpuApplication.Controller; }
        }
    }
}
