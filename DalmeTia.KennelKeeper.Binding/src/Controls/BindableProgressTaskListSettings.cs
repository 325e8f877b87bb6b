using System.Collections.Generic;

namespace DalmeTia.KennelKeeper.Binding.Controls
{
    /// <summary>
    /// Binding settings for a list of progress tasks. All tasks share the list's Paused field,
    /// which starts false.
    /// </summary>
    public class BindableProgressTaskListSettings
    {
        private List<BindableProgressTaskSettings> _taskSettings;
        private IBindableField<bool> _paused;

        public BindableProgressTaskListSettings(List<BindableProgressTaskSettings> taskSettings)
        {
            _taskSettings = taskSettings;
            _paused = new BindableField<bool>(false);

            foreach (BindableProgressTaskSettings settings in _taskSettings)
            {
                settings.Paused = _paused;
            }
        }

        public List<BindableProgressTaskSettings> TaskSettings
        {
            get { return _taskSettings; }
        }

        public IBindableField<bool> Paused
        {
            get { return _paused; }
        }
    }
}
