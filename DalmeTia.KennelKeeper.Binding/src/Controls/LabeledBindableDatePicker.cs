/*
 * A labeled control that wraps a BindableDatePicker and fixes its own height to the picker's
 * height plus padding. Bind passes the picker settings to the inner picker and the error settings
 * to the base.
 */
using System.Windows.Forms;
using DalmeTia.KennelKeeper.Binding.Controls;

namespace DalmeTia.KennelKeeper.Binding.Controls
{
    public partial class LabeledBindableDatePicker : LabeledControl
    {
        public LabeledBindableDatePicker()
        {
            InitializeComponent();
            // Padding.Vertical is the top padding plus the bottom padding. With a 20-pixel picker
            // and padding of 5, this gives 30.
            this.Height = _bindableDatePicker.Height + this.Padding.Vertical;
        }

        public void Bind(LabeledBindableDatePickerSettings settings)
        {
            _bindableDatePicker.Bind(settings.BindableDatePickerSettings);
            base.Bind(settings);
        }

        protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
        {
            // Null only while the base constructor is still running, before this class's
            // InitializeComponent has created the picker.
            if (_bindableDatePicker == null)
            {
                base.SetBoundsCore(x, y, width, height, specified);
                return;
            }

            base.SetBoundsCore(x, y, width, _bindableDatePicker.Height + this.Padding.Vertical, specified);
        }
    }
}
