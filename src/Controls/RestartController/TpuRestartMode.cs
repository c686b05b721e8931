/*
 * Draws a vertical list of restart modes as radio buttons, with a lock icon in place of the button
 * for modes that are not granted, plus an optional check box and text at the bottom.
 * SetRestartModes supplies the list and must run before Navigate or Selected, which index into it.
 * Navigate moves the selection through granted modes only, wrapping at both ends. Every model
 * change goes through FireModelUpdated, which repaints and raises ModelUpdated. Row geometry comes
 * from _charSize, which only the FontSize setter measures.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using DRAVEVIO.Robotics.Paint.Drawing;
using DRAVEVIO.Robotics.Paint.TPU.Controls;
using DRAVEVIO.Robotics.Paint.TPU.Hardware;

namespace DRAVEVIO.Robotics.Paint.TPU.Screens.RestartController
{
    public class TpuRestartMode : TpuControlBase
    {
        private readonly StringFormat _stringFormat;
        private Pen _selectionBorderPen = GdiProxy.GrayPen;
        private Pen _radioButtonPen = GdiProxy.BlackPen;
        private Brush _radioButtonFillBrush = GdiProxy.BlackBrush;
        private Brush _textBrush = GdiProxy.GrayBrush;
        private Brush _backgroundBrush;
        private Size _charSize;
        private int _lastWidth;
        private int _visibleLines;
        private List<RestartMode> _restartModes;

        public event EventHandler ModelUpdated;

        /// <summary>
        /// Starts hidden and not focusable; ToggleVisible shows it.
        /// </summary>
        public TpuRestartMode()
        {
            m_bTpuCanFocus = false;
            BorderFrame = BorderFrame.Raised;
            Name = "TpuRestartMode";
            Size = new Size(60, 192);
            Transparent = true;
            DoubleBuffered = true;
            _backgroundBrush = GdiProxy.WhiteSmokeBrush;
            _imageAttributes = new ImageAttributes();
            /* Remove the transparent color (Magenta). */
            _imageAttributes.SetColorKey(Color.Magenta, Color.Magenta);
            
            // Rebuilds the inherited font in regular style with the same name and size.
            Font = new Font(Font.Name, Font.Size, FontStyle.Regular);
            _stringFormat = new StringFormat();
            _stringFormat.Alignment = StringAlignment.Near;
            _stringFormat.LineAlignment = StringAlignment.Near;
            Visible = false;
            _lastWidth = Width;
        }

        public void SetRestartModes(List<RestartMode> restartModes, string resetSafetyControllerText, bool showFactoryReset)
        {
            _resetSafetyControllerText = resetSafetyControllerText;
            _showFactoryReset = showFactoryReset;
            // The caller's list object is kept, not copied, while its count is cached in
            // _restartModesLength, so Navigate's bounds do not follow later additions or removals.
            // Selection returns to index 0 whether or not that mode is granted, and _topLine is
            // left as it was.
            _restartModes = restartModes;
            _restartModesLength = _restartModes.Count;
            _selectionIndex = 0;
            FireModelUpdated();
        }

        private int _selectionIndex;
        private int _restartModesLength;
        private int _topLine;
        private bool _factoryReset;
        private bool _showFactoryReset;
        private string _resetSafetyControllerText;
        private Bitmap _lockBitmap;
        private ImageAttributes _imageAttributes;

        public bool FactoryReset
        {
            get { return _factoryReset; }
            // Setting any value also makes the check box visible, even if SetRestartModes passed
            // false.
            set
            {
                _showFactoryReset = true;
                _factoryReset = value;
                FireModelUpdated();
            }
        }

        private void FireModelUpdated()
        {
            // Repaints first, then notifies listeners.
            Invalidate();
            if (ModelUpdated != null)
            {
                ModelUpdated(this, EventArgs.Empty);
            }
        }

        public Controller.IRC5.RestartMode Selected
        {
            // Returns the Mode of the highlighted entry; with an empty list the indexer throws.
            get { return _restartModes[_selectionIndex].Mode; }
        }

        public override Color BackColor
        {
            get { return base.BackColor; }
            set
            {
                base.BackColor = value;
                _backgroundBrush = new SolidBrush(value);
            }
        }

        public bool ToggleVisible()
        {
            // Flips visibility and returns the new state.
            Visible = !Visible;
            return Visible;
        }

        public float FontSize
        {
            get { return Font.Size; }
            set
            {
                // The font is rebuilt in regular style, and the height of "|" measured with it
                // becomes the row unit used by drawing and line counting; the graphics object is
                // disposed only when CreateGraphics returned one.
                Font = new Font(Font.Name, value, FontStyle.Regular);
                Graphics graphics = CreateGraphics();
                _charSize = Drawing.Drawing.MeasureStringEx(graphics, "|", Font);
                if (graphics != null)
                {
                    graphics.Dispose();
                }
                Invalidate();
            }
        }

        private void SetVisibleLines()
        {
            // Counts whole rows that fit, since integer division drops a partial row: height 100
            // with char height 15 gives 6.
            _visibleLines = (ClientRectangle.Height / _charSize.Height);
        }

        public void Navigate(NavigationDirection direction)
        {
            // Does nothing unless at least one mode is granted, which also covers an empty list
            // and makes sure the recursive skip below ends on a granted entry.
            if (!_restartModes.Exists(mode => mode.Granted))
                return;

            switch (direction)
            {
                case NavigationDirection.Up:
                    _selectionIndex--;
                    break;
                case NavigationDirection.Down:
                    _selectionIndex++;
                    break;
                case NavigationDirection.PageDown:
                    _selectionIndex = _restartModesLength - 1;
                    break;
                case NavigationDirection.PageUp:
                    _selectionIndex = 0;
                    break;
            }

            // Moving past the last entry wraps to the first and scrolls back to the top.
            if (_selectionIndex > (_restartModesLength - 1))
            {
                _selectionIndex = 0;
                _topLine = 0;
            }

            // Moving above the first entry wraps to the last one and scrolls so it sits on the
            // bottom visible row, clamped at 0: with 10 modes and 4 visible lines, _topLine
            // becomes 9 - 4 + 1 = 6.
            if (_selectionIndex < 0)
            {
                _selectionIndex = _restartModesLength - 1;
                _topLine = _selectionIndex - _visibleLines + 1;
                if (_topLine < 0)
                    _topLine = 0;
            }

            // A locked entry is skipped by repeating the move one step: Up and PageDown continue
            // upward, Down and PageUp continue downward. With modes [granted, locked, granted] and
            // selection 0, Down lands on 1 and the recursion moves on to 2. The recursive call
            // already scrolls and raises the event, hence the return.
            if (!_restartModes[_selectionIndex].Granted)
            {
                Navigate(direction == NavigationDirection.Up || direction == NavigationDirection.PageDown ? NavigationDirection.Up : NavigationDirection.Down);
                return;
            }

            if (direction == NavigationDirection.Down || direction == NavigationDirection.PageDown)
            {
                // Scrolls down only when the selection passes the last visible row: with 4 visible
                // lines, _topLine 0 and selection 4, _topLine becomes 1.
                if (_selectionIndex >= (_visibleLines + _topLine))
                {
                    _topLine = _selectionIndex - _visibleLines + 1;
                }
            }

            if (direction == NavigationDirection.Up || direction == NavigationDirection.PageUp)
            {
                // Scrolls up so that a selection above the first visible row becomes the top row.
                if (_selectionIndex < (_topLine))
                {
                    _topLine = _selectionIndex;
                }
            }

            FireModelUpdated();
        }

        protected override void DoDrawGraphics(DrawEventArgs e, Rectangle rcClient)
        {
            base.DoDrawGraphics(e, rcClient);

            Graphics grfx = e.Graphics;
            Rectangle innerStart = rcClient;

            List<Rectangle> radioArea = new List<Rectangle>();
            int width = 0;

            // Each row is the character height plus 5 pixels of spacing, and rows start one
            // rowHeight to the right of the client's left edge.
            int rowHeight = _charSize.Height + 5;
            innerStart.Height = _charSize.Height;
            innerStart.Offset(rowHeight, 0);

            if (_restartModes != null)
            {
                for (int i = 0; i < _restartModes.Count; i++)
                {
                    // Row i sits at Y = (i + 1) * rowHeight, set absolutely rather than from
                    // rcClient.Y. With a 15-pixel char height, rows land at 20, 40 and 60. Each
                    // row's width is the measured width of its name.
                    innerStart.Y = (i* rowHeight) + rowHeight;
                    innerStart.Width = Drawing.Drawing.MeasureStringEx(grfx, _restartModes[i].Name, Font).Width;
                    radioArea.Add(innerStart);

                    if (innerStart.Width > width)
                    {
                        width = innerStart.Width;
                    }
                }
            }

            /* Draw from the top. */
            if (_restartModes != null)
            {
                for (int i = 0; i < _restartModes.Count; i++)
                {
                    // Locked modes show the lock icon instead of a radio button, so they never
                    // appear selected.
                    if (!_restartModes[i].Granted)
                    {
                        /* Lock icon. */
                        if (_lockBitmap == null)
                        {
                            // The bitmap is loaded once, on first need, and reused for later
                            // paints.
                            _lockBitmap = new Bitmap(TpuControlBase.ResourceFolder + "Lock.gif");
                        }
                        Rectangle lockArea = radioArea[i];
                        // The icon is drawn at its own pixel size from the row's top-left corner,
                        // not scaled to the row.
                        lockArea.Width = _lockBitmap.Width;
                        lockArea.Height = _lockBitmap.Height;
                        grfx.DrawImage(_lockBitmap, lockArea, 0, 0, lockArea.Width, lockArea.Height, GraphicsUnit.Pixel, _imageAttributes);
                    }
                    else
                    {
                        /* Circle rectangle. */
                        innerStart = radioArea[i];
                        // The button is a square the height of the row, shrunk 2 pixels per side
                        // for the outline and 2 more for the filled dot of the selected entry.
                        innerStart.Width = innerStart.Height;
                        innerStart.Inflate(-2, -2);
                        grfx.DrawEllipse(_radioButtonPen, innerStart);
                        if (i == _selectionIndex)
                        {
                            innerStart.Inflate(-2, -2);
                            grfx.FillEllipse(_radioButtonFillBrush, innerStart);
                        }
                    }

                    /* Text rectangle. */
                    innerStart = radioArea[i];
                    // Text starts one more rowHeight to the right, past the button or icon.
                    innerStart.Offset(rowHeight, 0);
                    Drawing.Drawing.DrawText(grfx, _restartModes[i].Name, Font, GdiProxy.BlackBrush, innerStart, _stringFormat);
                }
            }

            if (_showFactoryReset)
            {
                SizeF size = grfx.MeasureString(_resetSafetyControllerText, Font);
                /* Check box. */
                innerStart = rcClient;
                innerStart.Height = _charSize.Height;
                // The check box row sits 1.5 rows above the client bottom, truncated to whole
                // pixels: rowHeight 20 gives 30.
                innerStart.Y = rcClient.Bottom - (int)(rowHeight*1.5);
                innerStart.Offset(rowHeight,0);

                DrawBox(_factoryReset, innerStart, grfx);

                /* Text rectangle. */
                Rectangle innerBox = new Rectangle();
                // The text box begins one rowHeight to the right of the box row's left edge and
                // keeps the row's width.
                innerBox.X = innerStart.X;
                innerBox.Width = innerStart.Width;
                innerBox.Offset(rowHeight, 0);
                // Text shorter than the row is centered vertically: row height 15 and text height
                // 11 give a Y offset of 7 - 5 = 2 and a height of 12. Otherwise the text takes the
                // row rectangle.
                if (size.Height < innerStart.Height)
                {
                    innerBox.Y = innerStart.Y + innerStart.Height / 2 - (int)(size.Height) / 2;
                    innerBox.Height = (int)size.Height + 1;
                }
                else
                {
                    innerBox.Y = innerStart.Y;
                    innerBox.Height = innerStart.Height;
                }
                grfx.DrawString(_resetSafetyControllerText, Font, GdiProxy.BlackBrush, innerBox);
            }
        }

        /// <summary>
        /// General draw routine for the check boxes
        /// </summary>
        /// <param name="Checked">Value of check box</param>
        /// <param name="rc">The outer rectangle part of the check box</param>
        /// <param name="gr">The graphics context to use</param>
        private int DrawBox(bool Checked, Rectangle rc, Graphics gr)
        {
            int size = 15;
            // The box is 15 pixels square, left-aligned in rc and centered vertically; integer
            // division rounds the offset down.
            Rectangle rcBox = new Rectangle(rc.X, rc.Y + (rc.Height - size) / 2, size, size);

            if (Enabled)
            {
                // An enabled box is filled from the skin's background for the current focus state;
                // a disabled one uses the skin's disabled brush.
                gr.FillRectangle(m_Skin.GetBackground(false, TpuFocused), rcBox);
            }
            else
            {
                gr.FillRectangle(m_Skin.Controls.BackgroundBrushDisabled, rcBox);
            }

            gr.DrawRectangle(GdiProxy.BlackPen, rcBox);

            if (Checked == true)
            {
                if (Enabled)
                {
                    // The tick is two segments drawn three times, one pixel lower each time,
                    // giving a 3-pixel-thick mark from (3,6) down to (7,10) and up to (13,4)
                    // inside the box; it is green when enabled and black when disabled.
                    gr.DrawLine(GdiProxy.GreenPen, rcBox.X + 3, rcBox.Y + 6, rcBox.X + 7, rcBox.Y + 10);
                    gr.DrawLine(GdiProxy.GreenPen, rcBox.X + 7, rcBox.Y + 10, rcBox.X + 13, rcBox.Y + 4);

                    gr.DrawLine(GdiProxy.GreenPen, rcBox.X + 3, rcBox.Y + 7, rcBox.X + 7, rcBox.Y + 11);
                    gr.DrawLine(GdiProxy.GreenPen, rcBox.X + 7, rcBox.Y + 11, rcBox.X + 13, rcBox.Y + 5);

                    gr.DrawLine(GdiProxy.GreenPen, rcBox.X + 3, rcBox.Y + 8, rcBox.X + 7, rcBox.Y + 12);
                    gr.DrawLine(GdiProxy.GreenPen, rcBox.X + 7, rcBox.Y + 12, rcBox.X + 13, rcBox.Y + 6);
                }
                else
                {
                    gr.DrawLine(GdiProxy.BlackPen, rcBox.X + 3, rcBox.Y + 6, rcBox.X + 7, rcBox.Y + 10);
                    gr.DrawLine(GdiProxy.BlackPen, rcBox.X + 7, rcBox.Y + 10, rcBox.X + 13, rcBox.Y + 4);

                    gr.DrawLine(GdiProxy.BlackPen, rcBox.X + 3, rcBox.Y + 7, rcBox.X + 7, rcBox.Y + 11);
                    gr.DrawLine(GdiProxy.BlackPen, rcBox.X + 7, rcBox.Y + 11, rcBox.X + 13, rcBox.Y + 5);

                    gr.DrawLine(GdiProxy.BlackPen, rcBox.X + 3, rcBox.Y + 8, rcBox.X + 7, rcBox.Y + 12);
                    gr.DrawLine(GdiProxy.BlackPen, rcBox.X + 7, rcBox.Y + 12, rcBox.X + 13, rcBox.Y + 6);
                }
            }

            // Returns the box width plus a 3-pixel gap.
            return size + 3;
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // Repaints so the rows and the bottom check box follow the new size.
            Invalidate();
        }
    }
}
