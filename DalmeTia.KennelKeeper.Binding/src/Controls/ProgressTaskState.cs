namespace DalmeTia.KennelKeeper.Binding.Controls
{
    /// <summary>
    /// States of a progress task; values start at 1, not 0.
    /// </summary>
    public enum ProgressTaskState
    {
        NotStarted = 1,
        InProgress = 2,
        // Another name for InProgress, used when asking whether a task has begun.
        Started = InProgress,
        Complete = 3,
        Error = 4
    }
}
