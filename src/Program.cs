/*
 * Starts the pendant window on the controller loaded from controller.settings beside the
 * executable, and runs its message loop until the window closes.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace DRAVEVIO.Robotics.Paint.TPU
{
    internal static class Program
    {
        [STAThread]
        private static void Main()
        {
            string settings = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "controller.settings");
            Application.Run(new TpuApplication(Controller.IRC5.Controller.Load(settings)));
        }
    }
}
