/*
 * Status codes for data file access and a three-way alignment.
 */
namespace DalmeTia.KennelKeeper.DataModel
{
    public enum DataFileError
    {
        None,
        Corrupted,
        AccessDenied
    }

    public enum Alignment
    {
        Left = 1,
        Center = 2,
        Right = 3
    }
}
