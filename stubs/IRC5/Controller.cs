// Stand-in for the IRC5 robot controller, a device this machine lacks. It keeps the
// state, options, user grants and masterships that the pendant asks for (read from
// controller.settings beside the program, or set on the object), and records each
// restart and safety controller reset it performs.
using System;
using System.Collections.Generic;
using System.IO;

namespace DRAVEVIO.Robotics.Paint.Controller.IRC5
{
    public enum RestartMode
    {
        WarmStart,
        CStart,
        IStart,
        PStart,
        XStart,
        BStart,
        SStart
    }

    public enum ControllerState
    {
        Motors_ON,
        Motors_OFF
    }

    public class Controller
    {
        /// <summary>Status of a restart that the controller accepts.</summary>
        public const uint RestartAccepted = 294912;

        /// <summary>Status of a refused safety controller reset: the high bit marks a failure.</summary>
        public const uint ResetRefused = 0x80000001;

        public Controller()
        {
            Options = new List<string>();
            UAS = new UserAuthorization();
            Configuration = new Mastership();
            Rapid = new Mastership();
            Safety = new SafetyController(this);
        }

        public ControllerState State { get; set; }
        public List<string> Options { get; private set; }
        public UserAuthorization UAS { get; private set; }
        public Mastership Configuration { get; private set; }
        public Mastership Rapid { get; private set; }
        public SafetyController Safety { get; private set; }

        /// <summary>The mode of the last restart, null before the first.</summary>
        public RestartMode? LastRestart { get; private set; }

        /// <summary>
        /// Reads the settings: lines of Name=Value for State, Options, Grants and
        /// MastershipHeldByOther (lists separated by commas).
        /// </summary>
        public static Controller Load(string path)
        {
            Controller controller = new Controller();
            foreach (string line in File.ReadAllLines(path))
            {
                string[] pair = line.Split(new[] { '=' }, 2);
                if (line.StartsWith("#") || pair.Length < 2)
                    continue;
                string[] list = pair[1].Split(new[] { ',', ' ' }, StringSplitOptions.RemoveEmptyEntries);
                switch (pair[0].Trim())
                {
                    case "State":
                        controller.State = (ControllerState)Enum.Parse(typeof(ControllerState), pair[1].Trim());
                        break;
                    case "Options":
                        controller.Options.AddRange(list);
                        break;
                    case "Grants":
                        controller.UAS.Grants.AddRange(list);
                        break;
                    case "MastershipHeldByOther":
                        controller.Configuration.HeldByOther = Array.IndexOf(list, "Configuration") >= 0;
                        controller.Rapid.HeldByOther = Array.IndexOf(list, "Rapid") >= 0;
                        break;
                }
            }
            return controller;
        }

        public bool IsOptionPresent(string option)
        {
            return Options.Contains(option);
        }

        /// <summary>
        /// Restarts in the mode. With the motors off, only a client that holds both
        /// masterships may restart. The restart ends the masterships.
        /// </summary>
        public uint ResetController(RestartMode mode)
        {
            if (State != ControllerState.Motors_ON && (!Configuration.IsMaster || !Rapid.IsMaster))
                return 0;
            Configuration.ReleaseMaster();
            Rapid.ReleaseMaster();
            LastRestart = mode;
            Console.Error.WriteLine("IRC5 stand-in: restart " + mode);
            return RestartAccepted;
        }

        public class UserAuthorization
        {
            public UserAuthorization()
            {
                Grants = new List<string>();
            }

            /// <summary>The grants of the logged-on user.</summary>
            public List<string> Grants { get; private set; }

            public bool CheckUserGrant(string grant)
            {
                return Grants.Contains(grant);
            }
        }

        public class Mastership
        {
            /// <summary>Another client holds this mastership.</summary>
            public bool HeldByOther { get; set; }
            public bool IsMaster { get; private set; }

            public bool RequestMaster()
            {
                IsMaster = !HeldByOther;
                return IsMaster;
            }

            public void ReleaseMaster()
            {
                IsMaster = false;
            }
        }

        public class SafetyController
        {
            private static readonly string[] SafetyOptions = { "SAFEMOVEPRO", "SAFEMOVEBASIC", "PROFISAFEFD" };
            private readonly Controller _controller;

            public SafetyController(Controller controller)
            {
                _controller = controller;
            }

            /// <summary>True once reset to factory default.</summary>
            public bool FactoryDefault { get; private set; }

            /// <summary>Refused while another client holds the configuration mastership.</summary>
            public uint ResetSafetyControllerToFactoryDefault()
            {
                if (!_controller.Options.Exists(option => Array.IndexOf(SafetyOptions, option) >= 0))
                    throw new InvalidOperationException("No safety controller is installed.");
                if (_controller.Configuration.HeldByOther)
                    return ResetRefused;
                FactoryDefault = true;
                Console.Error.WriteLine("IRC5 stand-in: safety controller reset to factory default");
                return 0;
            }
        }
    }
}
