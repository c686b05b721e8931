/*
 * Provides a teach-pendant screen where the user picks a controller restart mode, reads a warning
 * text built for that mode, and confirms the restart. The mode list is built once, and user grants
 * are refreshed on every data initialization. The view stays disabled until data initialization
 * finishes and enables it. Shortcut commands and the OK key open a confirmation popup whose Tag
 * carries the chosen mode. When that popup closes with the left button, ResetController runs as a
 * queued job: it can factory-reset the safety controller, takes configuration and RAPID mastership
 * while motors are off, requests the restart, and resets the pendant hardware once the restart is
 * accepted.
 */
using System;
using System.Collections.Generic;
using System.Text;
using DRAVEVIO.Robotics.Paint.TPU.Controls;
using DRAVEVIO.Robotics.Paint.Drawing;
using DRAVEVIO.Robotics.Paint.TPU.Screens.RobotBase;
using DRAVEVIO.Robotics.Paint.Controller.IRC5;
using DRAVEVIO.Robotics.Paint.TPU.Controls.Internal;
using DRAVEVIO.Robotics.Paint.TPU.Hardware;
using DRAVEVIO.Robotics.Paint.Logging;

namespace DRAVEVIO.Robotics.Paint.TPU.Screens.RestartController
{
    public class TpuWndResetController : TpuWindowBaseRobot
    {
        #region Constructor

        /// <summary>
        /// Built only on the first TpuInitializeDataFinished call and kept for the life of the
        /// window, so SetRestartModes is called once while grants are recomputed on every
        /// initialization.
        /// </summary>
        private List<RestartMode> _restartModes;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// List control that supplies Selected, FactoryReset and navigation; its Visible flag
        /// decides which keys OnTpuKeyChar acts on.
        /// </summary>
        private TpuRestartMode restartMode;
        /// <summary>
        /// Shows the restart warning text when the mode list is hidden; InitializeComponent gives
        /// it the control name "lblWarmStart".
        /// </summary>
        private TpuLabel lblDisplay;

        public TpuWndResetController()
        {
            InitializeComponent();
        }

        #endregion

        #region TpuWindowBase Members

        /// <summary>
        /// The view starts disabled and is enabled only at the end of TpuInitializeDataFinished, so
        /// keys cannot act on a list that is not yet filled.
        /// </summary>
        protected override void TpuActivate()
        {
            try
            {
                base.TpuActivate();
                EnableView(false);
            }
            catch (Exception ex)
            {
                Log.Exception(ex);
            }
        }

        /// <summary>
        /// Builds the mode list on the first call only. On every call it recomputes each mode's
        /// grant: a mode with a UAS key is granted only if Controller.UAS.CheckUserGrant allows it,
        /// and a mode without one is always granted. For example, IStart, PStart and XStart need
        /// "UAS_SYSTEM_ADMINISTRATION", BStart needs "UAS_RESTORE", and WarmStart and SStart need
        /// none. Any exception is logged, and EnableView(true) is then skipped.
        /// </summary>
        protected override void TpuInitializeDataFinished(object data)
        {
            try
            {
                base.TpuInitializeDataFinished(data);
                if (_restartModes == null)
                {
                    // Build list of restart modes
                    _restartModes = new List<RestartMode>();
                    _restartModes.Add(new RestartMode(GetString("DRAVEVIO.Robotics.Paint.Controller.IRC5.RestartMode.WarmStart"), GetString("WarmStartDescription"), DRAVEVIO.Robotics.Paint.Controller.IRC5.RestartMode.WarmStart));
                    _restartModes.Add(new RestartMode(GetString("DRAVEVIO.Robotics.Paint.Controller.IRC5.RestartMode.IStart"), GetString("IStartDescription"), DRAVEVIO.Robotics.Paint.Controller.IRC5.RestartMode.IStart, "UAS_SYSTEM_ADMINISTRATION"));
                    _restartModes.Add(new RestartMode(GetString("DRAVEVIO.Robotics.Paint.Controller.IRC5.RestartMode.PStart"), GetString("PStartDescription"), DRAVEVIO.Robotics.Paint.Controller.IRC5.RestartMode.PStart, "UAS_SYSTEM_ADMINISTRATION"));
                    _restartModes.Add(new RestartMode(GetString("DRAVEVIO.Robotics.Paint.Controller.IRC5.RestartMode.XStart"), GetString("XStartDescription"), DRAVEVIO.Robotics.Paint.Controller.IRC5.RestartMode.XStart, "UAS_SYSTEM_ADMINISTRATION"));
                    _restartModes.Add(new RestartMode(GetString("DRAVEVIO.Robotics.Paint.Controller.IRC5.RestartMode.BStart"), GetString("BStartDescription"), DRAVEVIO.Robotics.Paint.Controller.IRC5.RestartMode.BStart, "UAS_RESTORE"));
                    _restartModes.Add(new RestartMode(GetString("DRAVEVIO.Robotics.Paint.Controller.IRC5.RestartMode.SStart"), GetString("SStartDescription"), DRAVEVIO.Robotics.Paint.Controller.IRC5.RestartMode.SStart));
                    // The last argument tells the control whether any safety option is installed,
                    // along with the label text used for the reset-safety-controller choice.
                    restartMode.SetRestartModes(_restartModes, GetString("ResetSafetyController"), HasOptionSafetyModule());
                }

                foreach (RestartMode mode in _restartModes)
                {

                    if (!string.IsNullOrEmpty(mode.UAS))
                        mode.SetGranted(Controller.UAS.CheckUserGrant(mode.UAS));
                    else
                        mode.SetGranted(true);
                }

                // Subscribed on every initialization and removed in TpuDeinitializeData; without
                // that pairing, the handler would run once more after each re-initialization.
                restartMode.ModelUpdated += new EventHandler(restartMode_ModelUpdated);
                // Each initialization returns the window to label view, and the "Advanced" command
                // switches to the list.
                restartMode.Visible = false;
                lblDisplay.Visible = true;
                // Called directly so the label shows the text for the current selection without
                // waiting for the first ModelUpdated event.
                restartMode_ModelUpdated(this, EventArgs.Empty);

                EnableView(true);
            }
            catch (Exception ex)
            {
                Log.Exception(ex);
            }
        }

        /// <summary>
        /// Returns true if any of the three named controller options is present; if the option
        /// query throws, the exception is logged and false is returned.
        /// </summary>
        public bool HasOptionSafetyModule()
        {
            try
            {
                return (Controller.IsOptionPresent("SAFEMOVEPRO")
                     || Controller.IsOptionPresent("SAFEMOVEBASIC")
                     || Controller.IsOptionPresent("PROFISAFEFD"));
            }
            catch (Exception ex)
            {
                Log.Exception(ex);
            }
            return false;
        }

        protected override void TpuDeinitializeData()
        {
            base.TpuDeinitializeData();
            // A new delegate with the same target and method compares equal, so this removes the
            // handler added in TpuDeinitializeData's counterpart.
            restartMode.ModelUpdated -= new EventHandler(restartMode_ModelUpdated);
        }

        #endregion

        private void restartMode_ModelUpdated(object sender, EventArgs e)
        {
            // The label text is rebuilt from scratch each time the control raises ModelUpdated, so
            // it follows both the selected mode and the current FactoryReset setting.
            lblDisplay.Text = GetRestartMessage(restartMode.Selected);
        }

        /// <summary>
        /// Joins the mode message, the safety-reset part, an optional extra line break and the
        /// closing warning. For example, WarmStart without factory reset gives WarmStartMessage,
        /// two newlines, two newlines, one newline, then ThisOperationCannotBeUndone. XStart with
        /// factory reset gives XStartMessage, one newline, ResetSafetyControllerMessage, one
        /// newline, then the warning. A mode not listed, such as CStart, gets no mode message at
        /// all.
        /// </summary>
        private string GetRestartMessage(DRAVEVIO.Robotics.Paint.Controller.IRC5.RestartMode mode)
        {
            StringBuilder sb = new StringBuilder();
            switch (mode)
            {
                case DRAVEVIO.Robotics.Paint.Controller.IRC5.RestartMode.BStart:
                    sb.Append(GetString("BStartMessage"));
                    sb.Append(Environment.NewLine);
                    sb.Append(Environment.NewLine);
                    break;
                case DRAVEVIO.Robotics.Paint.Controller.IRC5.RestartMode.IStart:
                    sb.Append(GetString("IStartMessage"));
                    sb.Append(Environment.NewLine);
                    sb.Append(Environment.NewLine);
                    break;
                case DRAVEVIO.Robotics.Paint.Controller.IRC5.RestartMode.PStart:
                    sb.Append(GetString("PStartMessage"));
                    sb.Append(Environment.NewLine);
                    sb.Append(Environment.NewLine);
                    break;
                case DRAVEVIO.Robotics.Paint.Controller.IRC5.RestartMode.SStart:
                    sb.Append(GetString("SStartMessage"));
                    sb.Append(Environment.NewLine);
                    sb.Append(Environment.NewLine);
                    break;
                case DRAVEVIO.Robotics.Paint.Controller.IRC5.RestartMode.WarmStart:
                    sb.Append(GetString("WarmStartMessage"));
                    sb.Append(Environment.NewLine);
                    sb.Append(Environment.NewLine);
                    break;
                case DRAVEVIO.Robotics.Paint.Controller.IRC5.RestartMode.XStart:
                    sb.Append(GetString("XStartMessage"));
                    sb.Append(Environment.NewLine);
                    break;
                default:
                    break;
            }
            // This part depends only on restartMode.FactoryReset and not on the mode, so toggling
            // ResetSC changes the text for every mode.
            sb.Append(GetFactoryResetMessage());
            // Only PStart, SStart and WarmStart get a line break before the closing warning;
            // BStart, IStart, XStart and unlisted modes get none.
            switch (mode)
            {
                case DRAVEVIO.Robotics.Paint.Controller.IRC5.RestartMode.PStart:
                    sb.Append(Environment.NewLine);
                    break;
                case DRAVEVIO.Robotics.Paint.Controller.IRC5.RestartMode.SStart:
                    sb.Append(Environment.NewLine);
                    break;
                case DRAVEVIO.Robotics.Paint.Controller.IRC5.RestartMode.WarmStart:
                    sb.Append(Environment.NewLine);
                    break;
                default:
                    break;
            }
            sb.Append(GetString("ThisOperationCannotBeUndone"));
            return sb.ToString();
        }

        /// <summary>
        /// Returns the safety-reset message followed by one newline when FactoryReset is set, and
        /// otherwise two newlines, which stand in for that message as blank space.
        /// </summary>
        private string GetFactoryResetMessage()
        {
            StringBuilder sb = new StringBuilder();
            if (restartMode.FactoryReset)
            {
                sb.Append(GetString("ResetSafetyControllerMessage"));
                sb.Append(Environment.NewLine);
            }
            else
            {
                sb.Append(Environment.NewLine);
                sb.Append(Environment.NewLine);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Base handling runs first. "Advanced" swaps between list view and label view, "ResetSC"
        /// flips FactoryReset, and "Restart" asks for confirmation with WarmStart as the popup Tag
        /// whatever mode is selected. Other IDs are ignored.
        /// </summary>
        public override void OnTpuCommand(TpuShortcutBar.TpuShortcut sender)
        {
            try
            {
                base.OnTpuCommand(sender);
                switch (sender.ID)
                {
                    case "Advanced":
                        restartMode.Visible = !restartMode.Visible;
                        // The label's visibility is derived from the list's new state, so exactly
                        // one of the two is shown after each toggle.
                        lblDisplay.Visible = !restartMode.Visible;
                        break;
                    case "ResetSC":
                        restartMode.FactoryReset = !restartMode.FactoryReset;
                        break;
                    case "Restart":
                        TpuShowPopup(new TpuPopupMessage(GetString("ConfirmRestart"), Buttons.Yes | Buttons.No, Buttons.Left, DRAVEVIO.Robotics.Paint.Controller.IRC5.RestartMode.WarmStart));
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                Log.Exception(ex);
            }
        }

        #region Reset controller

        /// <summary>
        /// Runs as a queued job, with obj being the RestartMode taken from the popup Tag. The steps
        /// run in order: show status, optionally factory-reset the safety controller and stop if
        /// that fails, take both masterships while motors are off, request the restart, and reset
        /// the pendant hardware on acceptance. Each failure path releases only the masterships that
        /// were actually granted and shows an error.
        /// </summary>
        private void ResetController(object obj)
        {
            // These flags stay false unless RequestMaster returns true, so passing them to
            // ReleaseMasterIfGranted on any path releases nothing that was not granted.
            bool configPassiveMaster = false; // Did TPU actually got passiveMaster on configuration service
            bool rapidPassiveMaster = false; // Did TPU actually got passiveMaster on rapid service
            try
            {
                if (Controller == null)
                    return;

                TpuShowMessage(GetString("Restarting"), enumIndicatorType.None);

                if (restartMode.FactoryReset)
                {
                    Log.Msg(Log.Severity.Verbose, "FactoryResetSC()...");
                    // FactoryResetSC takes and releases its own mastership and shows its own
                    // error, so a false result just ends the job before the restart is requested.
                    if (FactoryResetSC() == false)
                        return;
                }

                // Mastership is requested only when motors are not on; with Motors_ON, both flags
                // stay false and the mastership check below is skipped too.
                if (Controller.State != ControllerState.Motors_ON)
                {
                    try
                    {
                        // If the configuration request succeeds and the RAPID request throws, only
                        // the configuration flag is true, and the catch releases just that one.
                        configPassiveMaster = Controller.Configuration.RequestMaster();
                        rapidPassiveMaster = Controller.Rapid.RequestMaster();
                    }
                    catch (Exception ex2)
                    {
                        Log.Exception(ex2);
                        ReleaseMasterIfGranted(configPassiveMaster, rapidPassiveMaster);
                        TpuShowMessage(GetString("FailedToRequestMaster"), enumIndicatorType.Error);
                        return;
                    }
                }

                try
                {
                    // Check controller state and masterships
                    if (Controller.State != ControllerState.Motors_ON)
                    {
                        // RequestMaster can return false without throwing; if either service was
                        // refused, the restart is not sent and whichever mastership was granted is
                        // given back.
                        if (!configPassiveMaster || !rapidPassiveMaster)
                        {
                            // Tpu is not passiveMaster, not allowed to reset restart controller in these conditions.
                            ReleaseMasterIfGranted(configPassiveMaster, rapidPassiveMaster);
                            TpuShowMessage(GetString("FailedToRequestMaster"), enumIndicatorType.Error);
                            return;
                        }
                    }

                    // The mode is unboxed from obj, and the restart counts as accepted only when
                    // the result equals Controller.RestartAccepted; any other value is treated as
                    // a failure.
                    if (Controller.ResetController((DRAVEVIO.Robotics.Paint.Controller.IRC5.RestartMode)obj) != DRAVEVIO.Robotics.Paint.Controller.IRC5.Controller.RestartAccepted)
                    {
                        Log.Msg(Log.Severity.Normal, GetType().ToString() + "::ResetController::Controller.ResetController :  failed");
                        ReleaseMasterIfGranted(configPassiveMaster, rapidPassiveMaster);
                        TpuShowMessage(GetString("RestartRequestFailed"), enumIndicatorType.Error);
                        return;
                    }
                    else
                    {
                        // Master ship will automatically have end of service.
                        m_iTpuApplication.Hardware.Reset();
                        // On acceptance, no mastership is released here.
                        return;
                    }

                }
                catch (Exception ex2)
                {
                    Log.Exception(ex2);
                    ReleaseMasterIfGranted(configPassiveMaster, rapidPassiveMaster);
                    TpuShowMessage(GetString("RestartRequestFailed"), enumIndicatorType.Error);
                    return;
                }
            }
            catch (Exception ex)
            {
                // Catches failures raised before the mastership block, for example in the status
                // message or the factory reset, where the flags are usually still false.
                Log.Exception(ex);
                ReleaseMasterIfGranted(configPassiveMaster, rapidPassiveMaster);
                TpuShowMessage(GetString("RestartRequestFailed"), enumIndicatorType.Error);
            }
        }

        /// <summary>
        /// Releases each service only if its flag is set; exceptions are logged and swallowed so
        /// callers can still show their own error message afterwards.
        /// </summary>
        private void ReleaseMasterIfGranted(bool cfgMaster, bool rapidMaster)
        {
            try
            {
                if (cfgMaster)
                {
                    Controller.Configuration.ReleaseMaster();
                }
                if (rapidMaster)
                {
                    Controller.Rapid.ReleaseMaster();
                }
            }
            catch (Exception ex)
            {
                Log.Exception(ex);
            }
        }

        #endregion

        #region Bottom buttons

        /// <summary>
        /// Once base handling declines a key, this method reports every key as handled. Keys do
        /// nothing while the window is disabled or the mode list is hidden. Up and Down move one
        /// step, or a big step while either Shift key is held. OK opens the confirmation popup for
        /// the selected mode and leaves the direction at None.
        /// </summary>
        protected override bool OnTpuKeyChar(TpuKeyEventArgs tpuKey)
        {
            if (base.OnTpuKeyChar(tpuKey))
                return true;

            if (!Enabled)
                return true;

            if (!restartMode.Visible)
                return true;

            NavigationDirection direction = NavigationDirection.None;
            switch (tpuKey.KeyData)
            {
                case enumKeys.Up:
                    if (IsShiftPressed())
                    {
                        direction = NavigationDirection.BigUp;
                    }
                    else
                    {
                        direction = NavigationDirection.Up;
                    }

                    break;
                case enumKeys.Down:
                    if (IsShiftPressed())
                    {
                        direction = NavigationDirection.BigDown;
                    }
                    else
                    {
                        direction = NavigationDirection.Down;
                    }
                    break;
                case enumKeys.OK:
                    ConfirmRestartMode(restartMode.Selected);
                    break;
                default:
                    break;
            }
            // OK and unmapped keys end here, so Navigate is called only for the four movement
            // directions.
            if (direction == NavigationDirection.None)
                return true;

            restartMode.Navigate(direction);

            return true;
        }

        private bool IsShiftPressed()
        {
            // Either Shift key counts.
            return TpuKeyPressed(enumKeys.RShift) || TpuKeyPressed(enumKeys.LShift);
        }

        /// <summary>
        /// obj is the boxed mode, and it is also passed on as the popup Tag so TpuPopupFinished can
        /// hand it to ResetController. WarmStart uses Yes/No with the Left default, and the other
        /// handled modes use Go/No with the Right default. CStart is handled here even though the
        /// list never adds it, and any mode outside the switch shows no popup.
        /// </summary>
        private void ConfirmRestartMode(object obj)
        {
            try
            {
                DRAVEVIO.Robotics.Paint.Controller.IRC5.RestartMode mode = (DRAVEVIO.Robotics.Paint.Controller.IRC5.RestartMode)obj;
                switch (mode)
                {
                    case DRAVEVIO.Robotics.Paint.Controller.IRC5.RestartMode.BStart:
                        TpuShowPopup(new TpuPopupFullscreen(GetRestartMessage(mode), Buttons.Go | Buttons.No, Buttons.Right, obj));
                        break;
                    case DRAVEVIO.Robotics.Paint.Controller.IRC5.RestartMode.CStart:
                        TpuShowPopup(new TpuPopupFullscreen(GetRestartMessage(mode), Buttons.Go | Buttons.No, Buttons.Right, obj));
                        break;
                    case DRAVEVIO.Robotics.Paint.Controller.IRC5.RestartMode.IStart:
                        TpuShowPopup(new TpuPopupFullscreen(GetRestartMessage(mode), Buttons.Go | Buttons.No, Buttons.Right, obj));
                        break;
                    case DRAVEVIO.Robotics.Paint.Controller.IRC5.RestartMode.PStart:
                        TpuShowPopup(new TpuPopupFullscreen(GetRestartMessage(mode), Buttons.Go | Buttons.No, Buttons.Right, obj));
                        break;
                    case DRAVEVIO.Robotics.Paint.Controller.IRC5.RestartMode.SStart:
                        TpuShowPopup(new TpuPopupFullscreen(GetRestartMessage(mode), Buttons.Go | Buttons.No, Buttons.Right, obj));
                        break;
                    case DRAVEVIO.Robotics.Paint.Controller.IRC5.RestartMode.WarmStart:
                        TpuShowPopup(new TpuPopupFullscreen(GetRestartMessage(mode), Buttons.Yes | Buttons.No, Buttons.Left, obj));
                        break;
                    case DRAVEVIO.Robotics.Paint.Controller.IRC5.RestartMode.XStart:
                        TpuShowPopup(new TpuPopupFullscreen(GetRestartMessage(mode), Buttons.Go | Buttons.No, Buttons.Right, obj));
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                Log.Exception(ex);
            }
        }

        #endregion

        #region TpuPopup

        /// <summary>
        /// Handles both popup kinds the same way: a result of Buttons.Left queues ResetController
        /// with the popup's Tag as the mode, and any other result does nothing. The message popup
        /// returns early, so the fullscreen check runs only for other popup types.
        /// </summary>
        protected override void TpuPopupFinished(TpuPopupBase tpuPopup)
        {
            try
            {
                base.TpuPopupFinished(tpuPopup);
                TpuPopupMessage message = tpuPopup as TpuPopupMessage;
                TpuPopupFullscreen fs = tpuPopup as TpuPopupFullscreen;

                if (message != null)
                {
                    if (message.Result == Buttons.Left)
                        QueueJob(new TpuGuiBase.WorkHandler(ResetController), message.Tag);

                    return;
                }

                if (fs != null)
                {
                    if (fs.Result == Buttons.Left)
                        QueueJob(new TpuGuiBase.WorkHandler(ResetController), fs.Tag);
                }                

            }
            catch (Exception ex)
            {
                Log.Exception(ex);
            }
        }

        /// <summary>
        /// Factory reset (deletes all safety configuration).
        /// If controller state is not motors on then master role will be requested.
        /// And released when done.
        /// </summary>
        /// <returns>True if the safety controller was reset to factory default.
        /// False otherwise</returns>
        private bool FactoryResetSC()
        {
            // Local mastership flags, released in the finally block on every exit path, including
            // the early return after a failed request.
            bool configPassiveMaster = false;
            bool rapidPassiveMaster = false;
            bool success = false;
            try
            {
                try
                {
                    uint resetStatus;
                    if (Controller.State != ControllerState.Motors_ON)
                    {
                        try
                        {
                            configPassiveMaster = Controller.Configuration.RequestMaster();
                            rapidPassiveMaster = Controller.Rapid.RequestMaster();
                        }
                        catch (Exception ex)
                        {
                            Log.Exception(ex);
                            ReleaseMasterIfGranted(configPassiveMaster, rapidPassiveMaster);
                            TpuShowMessage(GetString("FailedToRequestMaster"), enumIndicatorType.Error);
                            return false;
                        }
                        Log.Msg(Log.Severity.Verbose, "ResetSafetyControllerToFactoryDefault...");
                        resetStatus = Controller.Safety.ResetSafetyControllerToFactoryDefault();
                        // The status is read as a signed value in an unchecked cast, so any uint
                        // of 0x80000000 or above, for example 0xFFFFFFFF, which becomes -1, counts
                        // as failure, and values from 0 to 0x7FFFFFFF count as success.
                        if ((int)resetStatus < 0)
                        {
                            Log.Msg(Log.Severity.Error, "Failed to reset safety controller to factory default!");
                            TpuShowMessage(GetString("FailedToFactoryResetSc"), enumIndicatorType.Error);
                            success = false;
                        }
                        else
                        {
                            Log.Msg(Log.Severity.Verbose, "Safety controller set to factory default.");
                            success = true;
                        }
                    }
                    else
                    {
                        // With motors on, the reset is attempted without mastership, using the
                        // same sign test on the status.
                        resetStatus = Controller.Safety.ResetSafetyControllerToFactoryDefault();
                        if ((int)resetStatus < 0)
                        {
                            Log.Msg(Log.Severity.Error, "Failed to reset safety controller to factory default!");
                            TpuShowMessage(GetString("FailedToFactoryResetSc"), enumIndicatorType.Error);
                            success = false;
                        }
                        else
                        {
                            Log.Msg(Log.Severity.Verbose, "Safety controller set to factory default.");
                            success = true;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Exceptions from the reset call, including those from the motors-on branch,
                    // are logged and shown, and false is returned.
                    Log.Exception(ex);
                    TpuShowMessage(GetString("FailedToFactoryResetSc"), enumIndicatorType.Error);
                    success = false;
                }
            }
            finally
            {
                // Runs after the early return as well, so masterships granted before a failed
                // request are released here in addition to the release already done in the catch.
                ReleaseMasterIfGranted(configPassiveMaster, rapidPassiveMaster);
            }
            return success;
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The mode list fills the whole 320x192 window, and the label sits inset by 20 pixels at
        /// 280x152. Since both occupy the same area, the Visible toggles decide which one the user
        /// sees.
        /// </summary>
        private void InitializeComponent()
        {
            this.restartMode = new DRAVEVIO.Robotics.Paint.TPU.Screens.RestartController.TpuRestartMode();
            this.lblDisplay = new DRAVEVIO.Robotics.Paint.TPU.Controls.TpuLabel();
            this.SuspendLayout();
            // 
            // restartMode
            // 
            this.restartMode.FontSize = 10F;
            this.restartMode.Location = new System.Drawing.Point(0, 0);
            this.restartMode.Name = "restartMode";
            this.restartMode.Size = new System.Drawing.Size(320, 192);
            this.restartMode.TabIndex = 1;
            this.restartMode.Transparent = true;
            // 
            // lblDisplay
            // 
            this.lblDisplay.Alignment = System.Drawing.StringAlignment.Near;
            this.lblDisplay.LineAlignment = System.Drawing.StringAlignment.Near;
            this.lblDisplay.Location = new System.Drawing.Point(20, 20);
            this.lblDisplay.Name = "lblWarmStart";
            this.lblDisplay.Size = new System.Drawing.Size(280, 152);
            this.lblDisplay.TabIndex = 0;
            // 
            // TpuWndResetController
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.lblDisplay);
            this.Controls.Add(this.restartMode);
            this.Name = "TpuWndResetController";
            this.Size = new System.Drawing.Size(320, 192);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
