/*
 * A labeled control that wraps a BindableIntegerPicker, binds it together with the base error
 * display, and fixes its own height to the picker's height plus padding.
 */
using System.Windows.Forms;
using DalmeTia.KennelKeeper.Binding.Controls;

namespace DalmeTia.KennelKeeper.Binding.Controls
{
    public partial class LabeledBindableIntegerPicker : LabeledControl
    {
        public LabeledBindableIntegerPicker()
        {
            InitializeComponent();
            // Sets the starting height to match the height that SetBoundsCore enforces afterwards.
            this.Height = _bindableIntegerPicker.Height + this.Padding.Vertical;
        }

        public void Bind(LabeledBindableIntegerPickerSettings settings)
        {
            _bindableIntegerPicker.Bind(settings.BindableIntegerPickerSettings);
            base.Bind(settings);
        }

        protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
        {
            if (_bindableIntegerPicker == null)
            {
                base.SetBoundsCore(x, y, width, height, specified);
                return;
            }

            // Any height requested by a caller or by docking is replaced. With a 20-pixel picker
            // and 5 pixels of padding, this gives 30.
            base.SetBoundsCore(x, y, width, _bindableIntegerPicker.Height + this.Padding.Vertical, specified);
        }
    }
}
