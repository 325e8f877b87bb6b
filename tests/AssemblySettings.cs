using Xunit;

// The WinForms tests share one display and one message loop per thread: run them one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
