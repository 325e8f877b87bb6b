using System;
using System.Windows.Forms;

namespace DalmeTia.KennelKeeper.Binding.Controls
{
    /// <summary>
    /// Date picker whose value may be null. A null value shows a blank box; picking a date gives a
    /// value again, and Delete or Backspace clears it. ValueChanged is raised whenever Value
    /// changes, including to and from null.
    /// </summary>
    public class NullableDatePicker : DateTimePicker
    {
        private bool _isNull;

        public NullableDatePicker()
        {
            base.Format = DateTimePickerFormat.Short;
        }

        public new DateTime? Value
        {
            get
            {
                if (_isNull)
                {
                    return null;
                }
                return base.Value;
            }
            set
            {
                if (value == null)
                {
                    if (!_isNull)
                    {
                        SetNull(true);
                        OnValueChanged(EventArgs.Empty);
                    }
                }
                else if (_isNull || base.Value != value.Value)
                {
                    bool wasNull = _isNull;
                    SetNull(false);
                    if (base.Value != value.Value)
                    {
                        // Raises ValueChanged through the base.
                        base.Value = value.Value;
                    }
                    else if (wasNull)
                    {
                        OnValueChanged(EventArgs.Empty);
                    }
                }
            }
        }

        /// <summary>
        /// A blank box is a custom format of a single space.
        /// </summary>
        private void SetNull(bool isNull)
        {
            _isNull = isNull;
            if (isNull)
            {
                base.CustomFormat = " ";
                base.Format = DateTimePickerFormat.Custom;
            }
            else
            {
                base.Format = DateTimePickerFormat.Short;
            }
        }

        /// <summary>
        /// A date picked from the calendar while blank becomes the value, even when it equals the
        /// date the blank box was holding.
        /// </summary>
        protected override void OnCloseUp(EventArgs eventargs)
        {
            if (_isNull)
            {
                Value = base.Value;
            }
            base.OnCloseUp(eventargs);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete || e.KeyCode == Keys.Back)
            {
                Value = null;
            }
            base.OnKeyDown(e);
        }
    }
}
