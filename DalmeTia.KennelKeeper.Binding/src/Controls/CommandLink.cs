/*
 * Draws a clickable command link with an arrow, a wrapped title and an optional wrapped
 * explanation, and keeps its own height matched to the measured text. Changes to the text, the
 * explanation or the size go through RecalculateSize, which lays out the two text rectangles that
 * OnPaint later draws. Focus, mouse-hover and text changes call InvalidateEx, which has the parent
 * repaint the area under the control so the transparent background stays correct. The hover flag,
 * the cached arrow points and the lazily created pen and brush are shared between the event
 * handlers and painting, and Dispose releases the pen, brush and explanation font.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Security.Permissions;
using System.Windows.Forms;

namespace DalmeTia.KennelKeeper.Binding.Controls
{
    /// <summary>
    /// Owner-drawn button showing a green arrow, a title in an 11-point font and an optional
    /// explanation line below it. It grows in height to fit both texts, never below 30 pixels.
    /// </summary>
    public class CommandLink : Control
    {
        /// <summary>
        /// Floor for the control height; RecalculateSize never sets a smaller value.
        /// </summary>
        private const int _minimumHeight = 30;

        /// <summary>
        /// Arrow offset inside the control; the arrow covers about x 5 to 21, so the text starts to
        /// its right at x 30.
        /// </summary>
        private const int _arrowLeft = 5;
        private const int _arrowTop = 5;
        private const int _bottomPadding = 10;

        private const int _textLeft = 30;
        private const int _textTop = 5;

        private const int _supplementalExplanationLeft = 30;
        private const int _supplementalExplanationTopPadding = 5;

        private const int _rightPadding = 5;


        /// <summary>
        /// Starts empty, so no explanation rectangle is laid out and the height holds only the
        /// title.
        /// </summary>
        private string _supplementalExplanation = "";
        private Font _supplementalExplanationFont;

        /// <summary>
        /// Null until the first GetArrowPoints call; after that the points already include the
        /// arrow offset.
        /// </summary>
        private Point[] _arrowPoints;
        /// <summary>
        /// True only between OnMouseEnter and OnMouseLeave; OnPaint then draws the translucent
        /// hover fill and border.
        /// </summary>
        private bool _hot;
        /// <summary>
        /// Filled in by RecalculateSize and only read by OnPaint; they stay empty until the first
        /// text change or resize.
        /// </summary>
        private RectangleF _textRectangle;
        private RectangleF _supplementalExplanationRectangle;
        /// <summary>
        /// Both are created on first hover paint and released in Dispose.
        /// </summary>
        private Pen _hotButtonBorderPen;
        private Brush _hotButtonBackgroundBrush;


        public event EventHandler SupplementalExplanationChanged;


        public CommandLink()
        {
            // The style must be enabled before assigning Color.Transparent, because WinForms
            // rejects a transparent back color without it.
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            this.BackColor = Color.Transparent;

            // The explanation keeps a copy of the inherited font before Font is replaced with the
            // larger title font.
            _supplementalExplanationFont = (Font)this.Font.Clone();
            // The title uses the same font family as the inherited font at 11 points.
            this.Font = new Font(this.Font.FontFamily, 11);
        }


        [Category("Appearance")]
        [DefaultValue("")]
        public string SupplementalExplanation
        {
            get
            {
                return _supplementalExplanation;
            }

            set
            {
                // Layout and repaint happen even when the new value equals the old one.
                _supplementalExplanation = value;
                OnSupplementalExplanationChanged(new EventArgs());
            }
        }

        [Category("Appearance")]
        public Font SupplementalExplanationFont
        {
            get
            {
                return _supplementalExplanationFont;
            }

            set
            {
                // Only the field changes; the layout is recomputed on the next text, explanation
                // or size change.
                _supplementalExplanationFont = value;
            }
        }


        protected override void OnPaint(PaintEventArgs e)
        {
            // Painting order matters: focus marks first, then the hover fill with alpha 70 over
            // them, then the arrow and both texts on top.
            base.OnPaint(e);

            if (this.Focused)
            {
                // One-pixel turquoise border, 1 pixel in from the edge, while the control has
                // focus.
                e.Graphics.DrawRectangle(new Pen(Color.MediumTurquoise), 1, 1, this.Width - 2, this.Height - 2);
            }

            if (this.ShowFocusCues && this.ContainsFocus)
            {
                // Dotted focus cue, 3 pixels in, only when Windows is showing keyboard cues.
                ControlPaint.DrawFocusRectangle(e.Graphics, new Rectangle(3, 3, this.Width - 6, this.Height - 6));
            }

            if (_hot)
            {
                e.Graphics.FillRectangle(this.HotButtonBackgroundBrush, 0, 0, this.Width, this.Height);
                e.Graphics.DrawRectangle(this.HotButtonBorderPen, new Rectangle(1, 1, this.Width - 2, this.Height - 2));
            }

            this.DrawArrow(e.Graphics);

            // The rectangle's width makes the title wrap; its height is the measured height, so
            // the texts don't overlap.
            e.Graphics.DrawString(this.Text, this.Font, SystemBrushes.ControlText, _textRectangle);

            e.Graphics.DrawString(this.SupplementalExplanation, this.SupplementalExplanationFont, SystemBrushes.ControlText, _supplementalExplanationRectangle);
        }

        protected override void OnResize(EventArgs e)
        {
            // Layout runs before the base handler; if it changes Height, OnResize is entered
            // again, and that inner pass finds the height already matching and stops.
            this.RecalculateSize();

            base.OnResize(e);
        }

        protected override sealed CreateParams CreateParams
        {
            [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.UnmanagedCode)]
            get
            {
                CreateParams createParams = base.CreateParams;
                // 32 is the window extended style that makes the control paint after its siblings,
                // used together with the transparent back color.
                createParams.ExStyle |= 32;
                return createParams;
            }
        }

        /// <summary>
        /// Any key press counts as a click.
        /// </summary>
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);

            // Raises Click for every character key, including Enter and space.
            base.OnClick(EventArgs.Empty);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // Taking focus on mouse down makes the focus border appear for mouse clicks too.
            this.Focus();

            base.OnMouseDown(e);
        }

        protected override void OnGotFocus(EventArgs e)
        {
            // Repaints so the focus border and cue are added or removed.
            this.InvalidateEx();

            base.OnGotFocus(e);
        }

        protected override void OnLostFocus(EventArgs e)
        {
            this.InvalidateEx();

            base.OnLostFocus(e);
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            _hot = true;

            this.InvalidateEx();

            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            _hot = false;

            this.InvalidateEx();

            base.OnMouseLeave(e);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            // A new title may wrap to more or fewer lines, so the layout and height are recomputed
            // before repainting.
            this.RecalculateSize();

            this.InvalidateEx();

            base.OnTextChanged(e);
        }

        protected virtual void OnSupplementalExplanationChanged(EventArgs e)
        {
            this.RecalculateSize();

            this.InvalidateEx();

            // Subscribers are notified only after the new layout and the repaint request.
            if (this.SupplementalExplanationChanged != null)
            {
                this.SupplementalExplanationChanged(this, e);
            }
        }


        protected override void Dispose(bool disposing)
        {
            // The pen and brush stay null if the mouse never hovered, hence the checks.
            if (_hotButtonBorderPen != null)
            {
                _hotButtonBorderPen.Dispose();
            }

            if (_hotButtonBackgroundBrush != null)
            {
                _hotButtonBackgroundBrush.Dispose();
            }

            if (_supplementalExplanationFont != null)
            {
                _supplementalExplanationFont.Dispose();
            }

            base.Dispose(disposing);
        }


        /// <summary>
        /// With a transparent background the parent must repaint the area under the control too, so
        /// the parent rectangle is invalidated, children included.
        /// </summary>
        private void InvalidateEx()
        {
            // Before the control is added to a parent there is nothing to invalidate, and no
            // repaint happens.
            if (this.Parent == null)
            {
                return;
            }

            // Location is in parent coordinates, so this rectangle is exactly the control's area
            // within the parent.
            var r = new Rectangle(this.Location, this.Size);

            this.Parent.Invalidate(r, true);
        }

        private void DrawArrow(Graphics g)
        {
            // Gradient runs diagonally over the 16x16 arrow box, dark green at the top left to
            // lawn green at the bottom right.
            var backgroundBrush = new LinearGradientBrush(new Point(_arrowLeft, _arrowTop), new Point(_arrowLeft + 16, _arrowTop + 16), Color.DarkGreen, Color.LawnGreen);
            g.FillPolygon(backgroundBrush, GetArrowPoints());

            var borderPen = new Pen(Color.LightGray);
            g.DrawPolygon(borderPen, GetArrowPoints());
        }

        /// <summary>
        /// Arrow outline in a 16x17 box, shifted by the arrow offset; computed once and cached.
        /// </summary>
        private Point[] GetArrowPoints()
        {
            if (_arrowPoints == null)
            {
                var left = _arrowLeft;
                var top = _arrowTop;

                // Shaft from y 5 to 10, head from y -1 to 16 with its tip at x 16; relative to the
                // arrow origin before the offset.
                _arrowPoints = new Point[]
                {
                    new Point(0, 5),
                    new Point(8, 5),
                    new Point(5, 2),
                    new Point(8, -1),
                    new Point(16, 7),
                    new Point(16, 8),
                    new Point(8, 16),
                    new Point(5, 13),
                    new Point(8, 10),
                    new Point(0, 10),
                };

                // Each point is shifted by the arrow offset, e.g. (0, 5) becomes (5, 10) and the
                // tip (16, 7) becomes (21, 12).
                for (int i = 0; i < _arrowPoints.Length; i++)
                {
                    _arrowPoints[i].X += left;
                    _arrowPoints[i].Y += top;
                }
            }

            return _arrowPoints;
        }

        private Pen HotButtonBorderPen
        {
            get
            {
                if (_hotButtonBorderPen == null)
                {
                    _hotButtonBorderPen = new Pen(Color.Silver);
                }

                return _hotButtonBorderPen;
            }
        }

        private Brush HotButtonBackgroundBrush
        {
            get
            {
                if (_hotButtonBackgroundBrush == null)
                {
                    _hotButtonBackgroundBrush = new SolidBrush(Color.FromArgb(70, Color.LightGray));
                }

                return _hotButtonBackgroundBrush;
            }
        }

        /// <summary>
        /// Height = title top + title height + bottom padding, plus explanation height and its top
        /// padding when there is one. For example, title height 18 gives 5 + 18 + 10 = 33; with a
        /// 15-high explanation, 33 + 15 + 5 = 53. Results of 30 or less give 30.
        /// </summary>
        private void RecalculateSize()
        {
            using (var graphics = this.CreateGraphics())
            {
                // The wrap width is the control width minus the left margin and right padding,
                // e.g. 200 - 30 - 5 = 165.
                var textSize = graphics.MeasureString(this.Text, this.Font, this.Width - _textLeft - _rightPadding);
                _textRectangle = new RectangleF(_textLeft, _textTop, this.Width - _textLeft - _rightPadding, textSize.Height);

                if (!string.IsNullOrEmpty(this.SupplementalExplanation))
                {
                    // The explanation is measured in its own smaller font at the same 165-pixel
                    // wrap width in that example.
                    var supplementalExplanationSize = graphics.MeasureString(this.SupplementalExplanation, this.SupplementalExplanationFont, this.Width - _supplementalExplanationLeft - _rightPadding);
                    // The explanation sits 5 pixels below the title's measured bottom.
                    _supplementalExplanationRectangle = new RectangleF(_supplementalExplanationLeft, _textRectangle.Top + _textRectangle.Height + _supplementalExplanationTopPadding,
                        this.Width - _supplementalExplanationLeft - _rightPadding, supplementalExplanationSize.Height);
                }

                // Kept as a float, since measured heights are fractional; it is rounded up only
                // when compared and assigned.
                var height = _textRectangle.Top + _textRectangle.Height + _bottomPadding;

                if (!string.IsNullOrEmpty(this.SupplementalExplanation))
                {
                    height += _supplementalExplanationRectangle.Height + _supplementalExplanationTopPadding;
                }

                // Ceiling rounds fractional heights up, e.g. 33.4 becomes 34, so the last line is
                // not clipped.
                if (Math.Ceiling(height) > CommandLink._minimumHeight)
                {
                    // Height is set only when it changes, since setting it raises OnResize, which
                    // calls back into this method.
                    if (this.Height != Math.Ceiling(height))
                    {
                        this.Height = (int)Math.Ceiling(height);
                    }
                }
                else
                {
                    // Short content, such as an empty title, falls back to the 30-pixel minimum.
                    if (this.Height != CommandLink._minimumHeight)
                    {
                        this.Height = CommandLink._minimumHeight;
                    }
                }
            }    
        }
    }
}
