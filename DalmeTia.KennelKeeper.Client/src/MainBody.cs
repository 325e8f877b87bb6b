using System.Windows.Forms;

namespace DalmeTia.KennelKeeper.Client
{
    /// <summary>
    /// The four panels the screen managers fill: a split column on the left, the center and a
    /// column on the right.
    /// </summary>
    public class MainBody : UserControl
    {
        private Panel _centerPanel;
        private EnhancedSplitContainer _leftSplitContainer;
        private Panel _rightPanel;

        public MainBody()
        {
            _centerPanel = new Panel();
            _centerPanel.Dock = DockStyle.Fill;

            _leftSplitContainer = new EnhancedSplitContainer();
            _leftSplitContainer.Orientation = Orientation.Horizontal;
            _leftSplitContainer.Dock = DockStyle.Left;
            _leftSplitContainer.Width = 200;

            _rightPanel = new Panel();
            _rightPanel.Dock = DockStyle.Right;
            _rightPanel.Width = 200;

            // The filled panel is added first, so it takes what the side columns leave.
            Controls.Add(_centerPanel);
            Controls.Add(_leftSplitContainer);
            Controls.Add(_rightPanel);
        }

        public Panel CenterPanel
        {
            get { return _centerPanel; }
        }

        public Panel UpperLeftPanel
        {
            get { return _leftSplitContainer.Panel1; }
        }

        public Panel LowerLeftPanel
        {
            get { return _leftSplitContainer.Panel2; }
        }

        public Panel RightPanel
        {
            get { return _rightPanel; }
        }
    }
}
