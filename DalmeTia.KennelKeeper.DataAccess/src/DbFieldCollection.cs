/*
 * Lets a row's fields be looked up through their column objects; each lookup forwards to the
 * column's name key.
 */
using System.Collections.Generic;

namespace DalmeTia.KennelKeeper.DataAccess
{
    public sealed class DbFieldCollection : DataCollection<DbField>
    {
        internal DbFieldCollection(Dictionary<string, DbField> items)
            : base(items)
        {
        }

        public bool Contains(DbColumn column)
        {
            return Contains(column.Name);
        }

        public DbField this[DbColumn column]
        {
            get
            {
                return this[column.Name];
            }
        }
    }
}
