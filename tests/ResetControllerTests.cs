/*
 * Drives the restart screen end to end. Each test sets up a fresh Controller's options, grants,
 * state and masterships, opens TpuApplication, then acts through Press (button clicks) and Key
 * (pendant keys through Hardware), pumping messages with Application.DoEvents. Checks read
 * controls found by name anywhere in the window tree, popups found by type, and pixels of the mode
 * list rendered by DrawnList, whose coordinates derive from the list font's character height.
 * Results that come after a click, such as restarts and failure messages, are awaited with
 * WaitFor.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DRAVEVIO.Robotics.Paint.Controller.IRC5;
using DRAVEVIO.Robotics.Paint.TPU;
using DRAVEVIO.Robotics.Paint.TPU.Controls;
using DRAVEVIO.Robotics.Paint.TPU.Hardware;
using Xunit;
using ListedMode = DRAVEVIO.Robotics.Paint.TPU.Screens.RestartController.RestartMode;
using TpuRestartMode = DRAVEVIO.Robotics.Paint.TPU.Screens.RestartController.TpuRestartMode;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The restart screen as the program opens it: in the pendant application window, on the
/// controller stand-in, driven by the pendant keys and the shortcut buttons.
/// </summary>
public class ResetControllerTests : IDisposable
{
    /// <summary>
    /// Expected start of the message while warm start is the selected mode.
    /// </summary>
    private const string WarmStartText = "The controller restarts with the current system.";
    /// <summary>
    /// Expected in the message only while the safety controller reset is ticked.
    /// </summary>
    private const string ResetText = "The safety controller is reset to factory default";
    /// <summary>
    /// Colour expected at the centre of a locked row's mark, where an open row shows black
    /// (selected) or white.
    /// </summary>
    private static readonly Color Lock = Color.FromArgb(128, 128, 128);

    /// <summary>
    /// xUnit builds a new instance per test, so each test sets this up before Open without seeing
    /// another test's settings.
    /// </summary>
    private readonly Controller _controller = new Controller();
    private TpuApplication _app;

    /// <summary>
    /// DoEvents lets the window create and lay out its screen before Find looks for controls.
    /// </summary>
    private void Open()
    {
        _app = new TpuApplication(_controller);
        _app.Show();
        Application.DoEvents();
    }

    /// <summary>
    /// Closes the window so the next test's application is the only one open; _app stays null if
    /// setup threw before Open.
    /// </summary>
    public void Dispose()
    {
        if (_app != null)
            _app.Close();
    }

    /// <summary>
    /// Searches all descendants by Name; Single fails the test when the name is missing or found
    /// twice, for example a Yes in two popups.
    /// </summary>
    private Control Find(string name)
    {
        return _app.Controls.Find(name, true).Single();
    }

    /// <summary>
    /// PerformClick raises Click only when the button can be selected, so a hidden button cannot be
    /// pressed; DoEvents then processes what the click posted.
    /// </summary>
    private void Press(string button)
    {
        ((Button)Find(button)).PerformClick();
        Application.DoEvents();
    }

    /// <summary>
    /// Pressing then releasing raises KeyChar once and leaves the key out of the pressed list; a
    /// test that holds a modifier calls PressKey alone.
    /// </summary>
    private void Key(enumKeys key)
    {
        _app.Hardware.PressKey(key);
        _app.Hardware.ReleaseKey(key);
    }

    /// <summary>
    /// The tests expect this label to describe the selected mode, changing as the selection moves.
    /// </summary>
    private string Message
    {
        get { return Find("lblWarmStart").Text; }
    }

    /// <summary>
    /// Null when no popup is open; more than one popup fails the test.
    /// </summary>
    private TpuPopupBase Popup
    {
        get { return All(_app).OfType<TpuPopupBase>().SingleOrDefault(); }
    }

    /// <summary>
    /// Depth first, each control before its own children, so popups nested at any depth are found.
    /// </summary>
    private static IEnumerable<Control> All(Control parent)
    {
        return parent.Controls.Cast<Control>().SelectMany(child => new[] { child }.Concat(All(child)));
    }

    /// <summary>
    /// Polls every 10 ms for up to ten seconds, pumping messages; the final check makes a timeout
    /// fail the test.
    /// </summary>
    private static void WaitFor(Func<bool> condition)
    {
        Stopwatch watch = Stopwatch.StartNew();
        while (!condition() && watch.Elapsed < TimeSpan.FromSeconds(10))
        {
            Application.DoEvents();
            Thread.Sleep(10);
        }
        Assert.True(condition());
    }

    /// <summary>The mode list painted, with the mark of each row and the reset box where TpuRestartMode lays them out.</summary>
    private sealed class DrawnList
    {
        private readonly Bitmap _bitmap;
        private readonly int _charHeight;

        public DrawnList(Control list)
        {
            _bitmap = new Bitmap(list.Width, list.Height);
            // Renders the list as it paints itself, so pixels can be read without the screen.
            list.DrawToBitmap(_bitmap, new Rectangle(Point.Empty, list.Size));
            using (Graphics graphics = Graphics.FromImage(_bitmap))
                _charHeight = Size.Ceiling(graphics.MeasureString("|", list.Font)).Height;
        }

        private int RowHeight
        {
            // With a character height of 13, a row is 18 pixels.
            get { return _charHeight + 5; }
        }

        public int Pixel(int x, int y)
        {
            return _bitmap.GetPixel(x, y).ToArgb();
        }

        /// <summary>Centre of the radio circle or lock of the row.</summary>
        public int Mark(int row)
        {
            // Row 0 starts one row below the top; with height 13 and row 18, row 0 is read at (24,
            // 24) and row 1 at (24, 42).
            return Pixel(RowHeight + _charHeight / 2, (row + 1) * RowHeight + _charHeight / 2);
        }

        public bool NameDrawn(int row)
        {
            // Looks for any black pixel in 40 columns from x = 2 * RowHeight over the row's
            // character height; with row 18, row 2 covers x 36 to 75 and y 54 to 66.
            return Enumerable.Range(2 * RowHeight, 40).Any(x => Enumerable.Range((row + 1) * RowHeight, _charHeight)
                .Any(y => Pixel(x, y) == Color.Black.ToArgb()));
        }

        private int BoxTop
        {
            // One and a half rows up from the bottom, truncated, then shifted by (charHeight - 15)
            // / 2; with height 150 and charHeight 13: 150 - 27 - 1 = 122.
            get { return _bitmap.Height - (int)(RowHeight * 1.5) + (_charHeight - 15) / 2; }
        }

        public bool ResetBoxShown
        {
            get { return Pixel(RowHeight, BoxTop + 7) == Color.Black.ToArgb(); }
        }

        public bool ResetBoxTicked
        {
            get { return Pixel(RowHeight + 5, BoxTop + 9) == Color.Green.ToArgb(); }
        }
    }

    [Theory]
    [InlineData("", false)]
    [InlineData("SAFEMOVEBASIC", true)]
    public void Opening_ShowsWarmStartMessage_LocksModesWithoutGrant_ResetLineWithSafetyOption(string option, bool resetLine)
    {
        // An empty option is no safety option, so no reset line is expected in that case.
        _controller.Options.Add(option);
        _controller.UAS.Grants.Add("UAS_RESTORE");
        Open();

        Assert.StartsWith(WarmStartText, Message);
        Assert.EndsWith("This operation cannot be undone.", Message);
        Press("Advanced");
        DrawnList list = new DrawnList(Find("restartMode"));
        Assert.Equal(Color.Black.ToArgb(), list.Mark(0));
        // With only UAS_RESTORE, rows 1 to 3 are expected locked while row 4 stays open.
        Assert.Equal(new[] { Lock.ToArgb(), Lock.ToArgb(), Lock.ToArgb() }, new[] { list.Mark(1), list.Mark(2), list.Mark(3) });
        Assert.Equal(Color.White.ToArgb(), list.Mark(4));
        Assert.Equal(resetLine, list.ResetBoxShown);
    }

    [Fact]
    public void Advanced_TogglesBetweenMessageAndModeList()
    {
        _controller.UAS.Grants.Add("UAS_SYSTEM_ADMINISTRATION");
        Open();

        Press("Advanced");
        Assert.True(Find("restartMode").Visible);
        Assert.False(Find("lblWarmStart").Visible);
        Key(enumKeys.Down);
        DrawnList list = new DrawnList(Find("restartMode"));
        Assert.Equal(Color.White.ToArgb(), list.Mark(0));
        Assert.Equal(Color.Black.ToArgb(), list.Mark(1));
        Assert.Equal(Lock.ToArgb(), list.Mark(4));
        // Each of rows 0 to 5 must draw its name in black, locked or not.
        Assert.True(Enumerable.Range(0, 6).All(list.NameDrawn));

        Press("Advanced");
        Assert.False(Find("restartMode").Visible);
        Assert.True(Find("lblWarmStart").Visible);
    }

    [Fact]
    public void UpAndDown_WrapSkipLockedModes_MessageFollows_NotWithShiftOrListHidden_PagingPastLockedEnds()
    {
        _controller.UAS.Grants.Add("UAS_RESTORE");
        Open();
        // With the list hidden, Up must not change the mode.
        Key(enumKeys.Up);
        Assert.StartsWith(WarmStartText, Message);

        Press("Advanced");
        // Up from the first row wraps to an open row near the end, past locked ones.
        Key(enumKeys.Up);
        Assert.StartsWith("The controller saves its state and shuts down.", Message);
        // While RShift is held, Down must be ignored.
        _app.Hardware.PressKey(enumKeys.RShift);
        Key(enumKeys.Down);
        _app.Hardware.ReleaseKey(enumKeys.RShift);
        Assert.StartsWith("The controller saves its state and shuts down.", Message);
        Key(enumKeys.Down);
        Assert.StartsWith(WarmStartText, Message);
        Key(enumKeys.Down);
        Assert.StartsWith("The controller restarts from the state it last saved automatically.", Message);

        // These three modes are never granted before SetGranted, and the test expects Down to keep
        // WarmStart selected.
        List<ListedMode> modes = new[] { RestartMode.WarmStart, RestartMode.IStart, RestartMode.SStart }
            .Select(mode => new ListedMode(mode.ToString(), "", mode)).ToList();
        TpuRestartMode list = new TpuRestartMode();
        list.SetRestartModes(modes, "", false);
        list.Navigate(NavigationDirection.Down);
        Assert.Equal(RestartMode.WarmStart, list.Selected);
        modes[1].SetGranted(true);
        // Paging stops on the last open row, not on the locked SStart at the end.
        list.Navigate(NavigationDirection.PageDown);
        Assert.Equal(RestartMode.IStart, list.Selected);
        // WarmStart is still locked, so PageUp stays on IStart.
        list.Navigate(NavigationDirection.PageUp);
        Assert.Equal(RestartMode.IStart, list.Selected);
    }

    [Fact]
    public void ResetSC_TicksAndUnticksTheSafetyControllerReset()
    {
        _controller.Options.Add("SAFEMOVEPRO");
        Open();
        Press("Advanced");

        Press("ResetSC");
        Assert.Contains(ResetText, Message);
        Assert.True(new DrawnList(Find("restartMode")).ResetBoxTicked);
        Press("ResetSC");
        Assert.DoesNotContain(ResetText, Message);
        Assert.False(new DrawnList(Find("restartMode")).ResetBoxTicked);
    }

    [Fact]
    public void Restart_AsksConfirmation_YesWarmStarts_NoLeavesController()
    {
        // The default state is Motors_ON, so the restart needs no mastership.
        Open();

        Press("Restart");
        Assert.IsType<TpuPopupMessage>(Popup);
        Assert.Equal("Restart the controller?", Popup.Controls.OfType<TpuLabel>().Single().Text);
        Assert.True(Find("Yes").Visible && Find("No").Visible);
        Press("No");
        Assert.Null(Popup);
        Assert.Null(_controller.LastRestart);

        Press("Restart");
        Press("Yes");
        // The restart is recorded after the click returns, hence the wait.
        WaitFor(() => _controller.LastRestart == RestartMode.WarmStart);
    }

    [Fact]
    public void OkInList_AsksFullScreenWithModeMessage_GoRestartsInThatModeAndResetsPendant()
    {
        // With motors off the restart needs both masterships, which the application must request.
        _controller.State = ControllerState.Motors_OFF;
        _controller.UAS.Grants.Add("UAS_SYSTEM_ADMINISTRATION");
        Open();
        Press("Advanced");

        Key(enumKeys.OK);
        Assert.True(Find("Yes").Visible && Find("No").Visible);
        // Yes is the default answer in the box popup; in the full-screen popup below it is No.
        Assert.Same(Find("Yes"), Popup.ActiveControl);
        Press("No");
        Key(enumKeys.Down);
        Key(enumKeys.OK);
        Assert.IsType<TpuPopupFullscreen>(Popup);
        Assert.StartsWith("The controller restarts with the settings of its installation.", Popup.Controls.OfType<TpuLabel>().Single().Text);
        Assert.True(Find("Go").Visible && Find("No").Visible);
        Assert.Same(Find("No"), Popup.ActiveControl);

        Control screen = Find("TpuWndResetController");
        Press("Go");
        WaitFor(() => _controller.LastRestart == RestartMode.IStart);
        Assert.Equal("Restarting...", Find("messageLine").Text);
        // The pendant reset replaces the screen with a new instance, whose selection is back on
        // warm start.
        WaitFor(() => Find("TpuWndResetController") != screen);
        Assert.StartsWith(WarmStartText, Message);
    }

    [Fact]
    public void ResetTicked_ResetsSafetyControllerBeforeRestart()
    {
        _controller.Options.Add("SAFEMOVEPRO");
        Open();

        Press("ResetSC");
        Press("Restart");
        Press("Yes");
        WaitFor(() => _controller.LastRestart == RestartMode.WarmStart);
        Assert.True(_controller.Safety.FactoryDefault);
    }

    private void AssertFailsWith(string error)
    {
        Press("Restart");
        Press("Yes");
        WaitFor(() => Find("messageLine").Text == error);
        // Every failure is expected in red with no restart recorded.
        Assert.Equal(Color.Red, Find("messageLine").ForeColor);
        Assert.Null(_controller.LastRestart);
    }

    [Fact]
    public void MastershipHeldByOther_FailsToRequestMaster_ReleasesWhatWasTaken()
    {
        _controller.State = ControllerState.Motors_OFF;
        _controller.Rapid.HeldByOther = true;
        Open();

        AssertFailsWith("Failed to get mastership of the controller.");
        // Configuration is free and may be taken before Rapid fails; the test expects it released.
        Assert.False(_controller.Configuration.IsMaster);
    }

    [Theory]
    [InlineData("", ControllerState.Motors_ON, false)]
    [InlineData("SAFEMOVEPRO", ControllerState.Motors_OFF, true)]
    [InlineData("SAFEMOVEPRO", ControllerState.Motors_ON, true)]
    public void ResetWithoutSafetyOptionOrRefused_FailsToFactoryReset(string option, ControllerState state, bool configurationHeldByOther)
    {
        _controller.Options.Add(option);
        _controller.State = state;
        _controller.Configuration.HeldByOther = configurationHeldByOther;
        Open();
        Press("ResetSC");

        // Even with motors off, the error expected is the reset one, not the mastership one.
        AssertFailsWith("Failed to reset the safety controller to factory default.");
        Assert.False(_controller.Safety.FactoryDefault);
    }
}
