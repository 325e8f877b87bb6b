using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DalmeTia.KennelKeeper.BusinessLogic;

namespace DalmeTia.KennelKeeper.Client
{
    /// <summary>
    /// The home screen's task list; the categories are added to TaskListPanel.
    /// </summary>
    public class TaskListUI : UserControl
    {
        private FlowLayoutPanel _taskListPanel;

        public TaskListUI()
        {
            _taskListPanel = new FlowLayoutPanel();
            _taskListPanel.Dock = DockStyle.Fill;
            _taskListPanel.FlowDirection = FlowDirection.TopDown;
            _taskListPanel.WrapContents = false;
            _taskListPanel.AutoScroll = true;
            _taskListPanel.Padding = new Padding(10);
            Controls.Add(_taskListPanel);
        }

        public FlowLayoutPanel TaskListPanel
        {
            get { return _taskListPanel; }
        }
    }

    /// <summary>
    /// One category of the task list: its title and a link per item. A click asks the item
    /// whether it can be shown and then requests its wizard, built only when the wizard opens.
    /// </summary>
    public class TaskListCategoryBody : FlowLayoutPanel
    {
        public event EventHandler<ShowWizardEventArgs> ShowWizard;

        public TaskListCategoryBody(string title, List<ITaskListItem> items)
        {
            FlowDirection = FlowDirection.TopDown;
            WrapContents = false;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            Margin = new Padding(0, 0, 0, 10);

            Label titleLabel = new Label();
            titleLabel.AutoSize = true;
            titleLabel.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Bold);
            titleLabel.Text = title;
            Controls.Add(titleLabel);

            foreach (ITaskListItem item in items)
            {
                LinkLabel label = new LinkLabel();
                label.AutoSize = true;
                label.Margin = new Padding(15, 3, 3, 3);
                label.Text = item.Title;
                label.Tag = item;
                label.Click += Item_Click;
                Controls.Add(label);
            }
        }

        protected void OnShowWizard(ShowWizardEventArgs e)
        {
            Utility.FireEvent(ShowWizard, this, e);
        }

        private void Item_Click(object sender, EventArgs e)
        {
            ITaskListItem item = (ITaskListItem)((LinkLabel)sender).Tag;
            // CanShow may ask the user and may choose the wizard type, so it comes first.
            if (item.CanShow())
            {
                OnShowWizard(new ShowWizardEventArgs(delegate() { return (IWizard)Activator.CreateInstance(item.WizardType); }));
            }
        }
    }
}
