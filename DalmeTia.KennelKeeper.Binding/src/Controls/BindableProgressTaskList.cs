using System.Windows.Forms;

namespace DalmeTia.KennelKeeper.Binding.Controls
{
    /// <summary>
    /// Shows one BindableProgressTask row per task of the bound settings, first task at the top.
    /// </summary>
    public class BindableProgressTaskList : Panel
    {
        public BindableProgressTaskList()
        {
            AutoScroll = true;
        }

        /// <summary>
        /// Rebinding replaces the rows; binding null leaves the list empty.
        /// </summary>
        public void Bind(BindableProgressTaskListSettings settings)
        {
            while (Controls.Count > 0)
            {
                Controls[0].Dispose();
            }

            if (settings == null)
            {
                return;
            }

            // Rows docked to the top stack in reverse order of adding, so the last task goes in
            // first.
            for (int i = settings.TaskSettings.Count - 1; i >= 0; i--)
            {
                BindableProgressTask task = new BindableProgressTask();
                task.Dock = DockStyle.Top;
                task.Bind(settings.TaskSettings[i]);
                Controls.Add(task);
            }
        }
    }
}
