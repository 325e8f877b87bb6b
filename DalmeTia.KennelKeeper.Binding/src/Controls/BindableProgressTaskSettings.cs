/*
 * Groups the bindable fields a progress task display reads: its text, its state and its progress.
 * A fourth field, for pausing, can be set only from inside this assembly.
 */
namespace DalmeTia.KennelKeeper.Binding.Controls
{
    public class BindableProgressTaskSettings
    {
        private IBindableField<string> _text;
        private IBindableField<ProgressTaskState> _state;
        private IBindableField<double> _progress;
        private IBindableField<bool> _paused;

        /// <summary>
        /// Arguments are stored without null checks.
        /// </summary>
        public BindableProgressTaskSettings(IBindableField<string> text, IBindableField<ProgressTaskState> state, IBindableField<double> progress)
        {
            _text = text;
            _state = state;
            _progress = progress;
        }

        public IBindableField<string> Text
        {
            get { return _text; }
        }

        public IBindableField<ProgressTaskState> State
        {
            get { return _state; }
        }

        public IBindableField<double> Progress
        {
            get { return _progress; }
        }

        /// <summary>
        /// Not set by the constructor, so it is null until code in this assembly assigns it.
        /// </summary>
        internal IBindableField<bool> Paused
        {
            get { return _paused; }
            set { _paused = value; }
        }
    }
}
