namespace DalmeTia.KennelKeeper.DataAccess
{
    /// <summary>
    /// Defines special behaviours for table columns.
    /// </summary>
    public enum DbColumnOption
    {
        /// <summary>
        /// Regular column.
        /// </summary>
        Regular,
        /// <summary>
        /// The column is a primary key.
        /// </summary>
        PrimaryKey,
        /// <summary>
        /// Column is not loaded into memory unless it's accessed.
        /// </summary>
        DelayLoad,
        /// <summary>
        /// Column contents are encrypted.
        /// </summary>
        Encrypted
    }
}
