using System;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace DalmeTia.KennelKeeper.Binding.Controls
{
    /// <summary>
    /// One row of a progress task list: the task text, then a progress bar while the task is in
    /// progress, or its state in words (e.g. "Not Started") otherwise. A paused task in progress
    /// shows "Paused" instead of the bar.
    /// </summary>
    public partial class BindableProgressTask : UserControl
    {
        private BindableProgressTaskSettings _settings;

        public BindableProgressTask()
        {
            InitializeComponent();
            SetSettings();
        }

        public void Bind(BindableProgressTaskSettings settings)
        {
            Unsubscribe();
            _settings = settings;
            SetSettings();
            Subscribe();
        }

        private void _settings_ValueChanged(object sender, EventArgs e)
        {
            SetSettings();
        }

        private void SetSettings()
        {
            if (_settings == null)
            {
                _textLabel.Text = string.Empty;
                _stateLabel.Text = string.Empty;
                _progressBar.Visible = false;
                _stateLabel.Visible = true;
                return;
            }

            // The task fields are written by a worker thread; the update is marshalled to the UI
            // thread.
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(() => SetSettings()));
                return;
            }

            bool paused = _settings.Paused != null && _settings.Paused.Value;
            bool showProgress = _settings.State.Value == ProgressTaskState.InProgress && !paused;

            _textLabel.Text = _settings.Text.Value;
            _stateLabel.Text = paused && _settings.State.Value == ProgressTaskState.InProgress
                ? "Paused"
                : Regex.Replace(_settings.State.Value.ToString(), "(?<=[a-z])(?=[A-Z])", " ");
            // Progress runs from 0 to 1; out-of-range values are clamped to the bar.
            _progressBar.Value = Math.Max(0, Math.Min(100, (int)(_settings.Progress.Value * 100)));
            _progressBar.Visible = showProgress;
            _stateLabel.Visible = !showProgress;
        }

        private void Subscribe()
        {
            if (_settings != null)
            {
                _settings.Text.ValueChanged += _settings_ValueChanged;
                _settings.State.ValueChanged += _settings_ValueChanged;
                _settings.Progress.ValueChanged += _settings_ValueChanged;
                if (_settings.Paused != null)
                {
                    _settings.Paused.ValueChanged += _settings_ValueChanged;
                }
            }
        }

        private void Unsubscribe()
        {
            if (_settings != null)
            {
                _settings.Text.ValueChanged -= _settings_ValueChanged;
                _settings.State.ValueChanged -= _settings_ValueChanged;
                _settings.Progress.ValueChanged -= _settings_ValueChanged;
                if (_settings.Paused != null)
                {
                    _settings.Paused.ValueChanged -= _settings_ValueChanged;
                }
            }
        }
    }
}
