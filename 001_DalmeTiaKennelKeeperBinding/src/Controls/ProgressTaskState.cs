namespace DalmeTia.KennelKeeper.Binding.Controls
{
    /// <summary>
    /// States of a progress task; values start at 1, not 0.
    /// </summary>
    public enum ProgressTaskState
    {
        None = 1,
        InProgress = 2,
        Completed = 3,
        Failed = 4
    }
}
