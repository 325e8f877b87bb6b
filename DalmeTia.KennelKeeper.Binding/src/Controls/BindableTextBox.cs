/*
 * Shows and edits a string bindable field in a TextBox, with an optional bindable Enabled flag.
 * SetSettings pushes the field's value into Text whenever the field, the control's size or
 * ShowEllipsis changes, and OnTextChanged writes the trimmed text back to the field. With
 * ShowEllipsis on, the box shows only the part of the value that fits plus an ellipsis, and edits
 * are not written back.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DalmeTia.KennelKeeper.Binding.Controls
{
    public class BindableTextBox : TextBox
    {
        private BindableTextBoxSettings _settings;
        private bool _showEllipsis;

        public BindableTextBox()
        {
            SetSettings();
        }

        /// <summary>
        /// Detaches from the previous settings before swapping them in, then shows the new values
        /// and subscribes.
        /// </summary>
        public void Bind( BindableTextBoxSettings settings)
        {
            Unsubscribe();
            _settings = settings;
            SetSettings();
            Subscribe();
        }

        public bool ShowEllipsis
        {
            get { return _showEllipsis; }
            set
            {
                _showEllipsis = value;
                SetSettings();
            }
        }

        private void _settings_ValueChanged(object sender, EventArgs e)
        {
            SetSettings();
        }

        protected override void OnTextChanged(EventArgs e)
        {
            // In ellipsis mode Text may hold a shortened copy, so it is not written back to the
            // field.
            if (_settings != null && !ShowEllipsis)
            {
                _settings.Text.Value = Text.Trim();
            }
            base.OnTextChanged(e);
        }

        private void SetSettings()
        {
            if (_settings == null)
            {
                Text = string.Empty;
                Enabled = true;
            }
            else
            {
                // Field events may be raised off the UI thread, so the call is repeated on the
                // control's thread through Invoke.
                if (InvokeRequired)
                {
                    Invoke(new MethodInvoker(() => SetSettings()));
                }
                else
                {
                    string displayText = CalculateDisplayText(_settings.Text.Value);
                    // Compared after trimming so a write-back does not echo. Typing "Rex " stores
                    // "Rex", and the field's change event calls SetSettings. Since "Rex ".Trim()
                    // equals "Rex", Text keeps its trailing space and caret as typed.
                    if (Text.Trim() != displayText)
                    {
                        Text = displayText;
                    }
                    if (_settings.Enabled == null)
                    {
                        Enabled = true;
                    }
                    else
                    {
                        Enabled = _settings.Enabled.Value;
                    }
                }
            }
        }

        /// <summary>
        /// _settings.Text is required; Enabled is optional and is only subscribed to when present.
        /// </summary>
        private void Subscribe()
        {
            if (_settings != null)
            {
                _settings.Text.ValueChanged += _settings_ValueChanged;
                if (_settings.Enabled != null)
                {
                    _settings.Enabled.ValueChanged += _settings_ValueChanged;
                }
            }
        }

        private void Unsubscribe()
        {
            if (_settings != null)
            {
                _settings.Text.ValueChanged -= _settings_ValueChanged;
                if (_settings.Enabled != null)
                {
                    _settings.Enabled.ValueChanged -= _settings_ValueChanged;
                }
            }
        }

        /// <summary>
        /// How many characters fit depends on the client size, so the display text is recomputed on
        /// every resize.
        /// </summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            SetSettings();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Unsubscribe();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Measures how many characters fit in the client rectangle with the current font and cuts
        /// the text there, adding "..." only when something was cut. For example, a 30-character
        /// text of which 18 fit becomes those 18 characters plus "...".
        /// </summary>
        private string CalculateDisplayText(string text)
        {
            if (!_showEllipsis)
                return text;

            var font = Font;
            var bounds = ClientRectangle;
            int charactersFitted;
            int linesFilled;

            using (Graphics graphics = CreateGraphics())
            {
                var sf = new StringFormat(StringFormatFlags.LineLimit);
                sf.LineAlignment = StringAlignment.Center;
                sf.Alignment = StringAlignment.Near;
                sf.Trimming = StringTrimming.EllipsisCharacter;
                graphics.MeasureString(text, font, bounds.Size, sf, out charactersFitted, out linesFilled);
            }

            return text.Substring(0, charactersFitted) + ((charactersFitted < text.Length) ? "..." : "");
        }
    }
}
