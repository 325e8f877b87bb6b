using System.Drawing;
using System.Windows.Forms;

namespace DalmeTia.KennelKeeper.Binding.Controls
{
    /// <summary>
    /// Binding settings for a combo box: the item list, the bound value, an optional Enabled field
    /// and optional owner-draw callbacks. Setting DrawItem switches the combo box to owner-draw.
    /// </summary>
    public class BindableComboBoxSettings
    {
        private ComboBoxList _list;

        private IBindableField _value;

        private IBindableField<bool> _enabled;

        private DrawItem _drawItem;

        private MeasureItem _measureItem;

        /// <summary>
        /// For subclasses that are built without a list or value.
        /// </summary>
        protected BindableComboBoxSettings()
            : this(null, null)
        {
        }

        public BindableComboBoxSettings(ComboBoxList list, IBindableField value)
        {
            _list = list;
            _value = value;
        }

        public ComboBoxList List
        {
            get { return _list; }
        }

        public virtual IBindableField Value
        {
            get { return _value; }
        }

        public IBindableField<bool> Enabled
        {
            get { return _enabled; }
            set { _enabled = value; }
        }

        public DrawItem DrawItem
        {
            get { return _drawItem; }
            set { _drawItem = value; }
        }

        public MeasureItem MeasureItem
        {
            get { return _measureItem; }
            set { _measureItem = value; }
        }

        /// <summary>
        /// Does nothing when no DrawItem callback is set.
        /// </summary>
        public void PerformDrawItem(DrawItemEventArgs e, Font baseFont)
        {
            if (_drawItem != null)
            {
                _drawItem(e, baseFont);
            }
        }

        public void PerformMeasureItem(MeasureItemEventArgs e, Font baseFont)
        {
            if (_measureItem != null)
            {
                _measureItem(e, baseFont);
            }
        }
    }
}
