/*
 * A labeled control that wraps a BindableComboBox. The height is always fixed to the combo box's
 * height plus padding, whatever height a caller asks for. Binding passes the combo settings to the
 * inner box and the error settings to the labeled base.
 */
using System.ComponentModel;
using System.Windows.Forms;
using DalmeTia.KennelKeeper.Binding.Controls;

namespace DalmeTia.KennelKeeper.Binding.Controls
{
    public partial class LabeledBindableComboBox : LabeledControl
    {
        /// <summary>
        /// Kept so that the Settings property can return the settings last passed to Bind.
        /// </summary>
        private LabeledBindableComboBoxSettings _settings;

        public LabeledBindableComboBox()
        {
            InitializeComponent();
            this.Height = _bindableComboBox.Height + this.Padding.Vertical;
        }

        public void Bind(LabeledBindableComboBoxSettings settings)
        {
            _settings = settings;
            // The inner combo box is bound first, then the base, which hooks the error field and
            // refreshes the error icon.
            _bindableComboBox.Bind(settings.BindableComboBoxSettings);
            base.Bind(settings);
        }

        /// <summary>
        /// Forwards to the inner combo box, so the designer edits the combo box's style.
        /// </summary>
        [DefaultValue(ComboBoxStyle.DropDown)]
        [Category("Appearance")]
        [Browsable(true)]
        public ComboBoxStyle DropDownStyle
        {
            get { return _bindableComboBox.DropDownStyle; }
            set { _bindableComboBox.DropDownStyle = value; }
        }

        [Browsable(false)]
        public LabeledBindableComboBoxSettings Settings
        {
            get { return _settings; }
        }

        /// <summary>
        /// The base constructor lays out the control before InitializeComponent here has created
        /// the combo box. During that time the field is null, and the requested height is used as
        /// given.
        /// </summary>
        protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
        {
            if (_bindableComboBox == null)
            {
                base.SetBoundsCore(x, y, width, height, specified);
                return;
            }
            
            // The requested height is ignored. With a 21-pixel combo box and 5 pixels of padding
            // on top and bottom, the height is always 31.
            base.SetBoundsCore(x, y, width, _bindableComboBox.Height + Padding.Top + Padding.Bottom, specified);
        }
    }
}
