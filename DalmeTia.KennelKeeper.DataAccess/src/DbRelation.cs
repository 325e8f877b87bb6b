using System;

namespace DalmeTia.KennelKeeper.DataAccess
{
    /// <summary>
    /// Represents relation between database tables, which is similar to foreign key relation between two tables in a relational database.
    /// </summary>
    public class DbRelation
    {
        private string _name;
        private DbTable _parentTable;
        private DbColumn[] _childColumns;
        private DbSet _set;

        /// <summary>
        /// Initializes a new instance of DbRelation class.
        /// </summary>
        /// <param name="parentTable">The parent table of the relation, which its primary key columns are referenced by the child columns.</param>
        /// <param name="childColumns">The child columns of the relation, which refer to the parent columns.</param>
        public DbRelation(DbTable parentTable, params DbColumn[] childColumns) : this(null, parentTable, childColumns) { }
        /// <summary>
        /// Initializes a new instance of DbRelation class.
        /// </summary>
        /// <param name="name">Name of the relation. Pass null to generate a random name.</param>
        /// <param name="parentTable">The parent table of the relation, which its primary key columns are referenced by the child columns.</param>
        /// <param name="childColumns">The child columns of the relation, which refer to the parent columns.</param>
        public DbRelation(string name, DbTable parentTable, params DbColumn[] childColumns)
        {
            if (parentTable == null) throw new ArgumentNullException("parentTable");
            if (childColumns == null) throw new ArgumentNullException("childColumns");
            // A relation always pairs child columns with the parent's primary key, so a parent
            // without one cannot be referenced.
            if (parentTable.PrimaryKey.Length == 0) throw new ArgumentException("parentTable", "Parent table must have a primary key.");
            // Child columns match the primary key columns by position, so their count must equal
            // the key length.
            if (childColumns.Length != parentTable.PrimaryKey.Length) throw new ArgumentOutOfRangeException("childColumns", "Number of child columns must match number of columns in parent table's primary key.");
            DbTable childTable = null;
            // Each child column must be non-null, on the same table as the others, and of the same
            // DbType as the key column at its position.
            for (int i = 0; i < parentTable.PrimaryKey.Length; i++)
            {
                if (childColumns[i] == null) throw new ArgumentNullException("childColumns", "All child columns must not be null.");
                if (childTable != null && !object.ReferenceEquals(childTable, childColumns[i].Table)) throw new ArgumentException("childColumns", "All child columns must belong to the same table.");
                childTable = childColumns[i].Table;
                if (parentTable.PrimaryKey[i].DbType != childColumns[i].DbType) throw new ArgumentException("childColumns", "All child columns' types must match the corresponding parent table's primary key columns' type.");
            }
            // A null or empty name gets a new GUID string so that it never collides in the
            // relation dictionaries.
            _name = string.IsNullOrEmpty(name) ? Guid.NewGuid().ToString() : name; ;
            _parentTable = parentTable;
            _childColumns = childColumns;
            // Registration runs only after every check has passed, so a rejected relation leaves
            // neither table changed. A duplicate name makes the dictionary Add throw.
            _parentTable.ChildRelations.Add(_name, this);
            // childTable is non-null here because the primary key has at least one column, so the
            // loop ran at least once.
            childTable.ParentRelations.Add(_name, this);
        }
        /// <summary>
        /// Gets name of the relation.
        /// </summary>
        public string Name
        {
            get { return _name; }
        }
        /// <summary>
        /// Gets the parent table of the relation, which its primary key columns are referenced by the child columns.
        /// </summary>
        public DbTable ParentTable
        {
            get { return _parentTable; }
        }
        /// <summary>
        /// Gets the child columns of the relation, which refer to the parent columns.
        /// </summary>
        public DbColumn[] ChildColumns
        {
            get { return _childColumns; }
        }
        /// <summary>
        /// Set is not assigned in the constructor and stays null until the owning set assigns it.
        /// </summary>
        internal DbSet Set
        {
            get { return _set; }
            set { _set = value; }
        }
    }
}
