/*
 * Wraps a bound text box in a labelled control and exposes three of the box's settings. Bind
 * passes the text-box settings to the inner box, then passes the whole settings object to the
 * base. Until Multiline is turned on, SetBoundsCore holds the control's height to the box's height
 * plus the vertical padding.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace DalmeTia.KennelKeeper.Binding.Controls
{
    public partial class LabeledBindableTextBox : LabeledControl
    {
        public LabeledBindableTextBox()
        {
            InitializeComponent();
            // Sets the starting height the same way SetBoundsCore clamps later ones. For example,
            // a 20-pixel box with 5 pixels of padding above and below gives 30.
            this.Height = _bindableTextBox.Height + this.Padding.Vertical;
        }

        public void Bind(LabeledBindableTextBoxSettings settings)
        {
            // The inner box is bound first, then the label and error parts through the base Bind.
            _bindableTextBox.Bind(settings.BindableTextBoxSettings);
            base.Bind(settings);
        }

        /// <summary>
        /// A multiline box takes the height it is given; a single-line one keeps the text box
        /// height.
        /// </summary>
        [DefaultValue(false)]
        [Category("Behavior")]
        public bool Multiline
        {
            get { return _bindableTextBox.Multiline; }
            set { _bindableTextBox.Multiline = value; }
        }

        [DefaultValue('\0')]
        [Category("Behavior")]
        public char PasswordChar
        {
            get { return _bindableTextBox.PasswordChar; }
            set { _bindableTextBox.PasswordChar = value; }
        }

        [DefaultValue(false)]
        [Category("Behavior")]
        public bool ReadOnly
        {
            get { return _bindableTextBox.ReadOnly; }
            set { _bindableTextBox.ReadOnly = value; }
        }

        protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
        {
            // SetBoundsCore runs while the base InitializeComponent sets Size, before the text box
            // exists.
            if (_bindableTextBox == null || _bindableTextBox.Multiline)
            {
                base.SetBoundsCore(x, y, width, height, specified);
                return;
            }

            // Only the height is replaced; x, y, width and specified pass through unchanged.
            base.SetBoundsCore(x, y, width, _bindableTextBox.Height + this.Padding.Vertical, specified);
        }
    }
}
