/*
 * Holds values under string keys. Code outside the assembly can look an entry up by name, count
 * entries and enumerate them, but only internal code can add one. Enumeration yields the stored
 * values, not their keys. Looking up a name that is absent throws from the dictionary indexer.
 */
using System.Collections.Generic;

namespace DalmeTia.KennelKeeper.DataAccess
{
    public class DataCollection<T> : IEnumerable<T>
    {
        private Dictionary<string, T> _items;

        internal DataCollection()
            : this(new Dictionary<string, T>())
        {
        }

        internal DataCollection(Dictionary<string, T> items)
        {
            // The dictionary is stored as given, so entries the builder already put in it become
            // the collection's contents.
            _items = items;
        }

        public bool Contains(string name)
        {
            return _items.ContainsKey(name);
        }

        public int Count
        {
            get
            {
                return _items.Count;
            }
        }

        public T this[string name]
        {
            get
            {
                return _items[name];
            }
        }

        internal void Add(string key, T value)
        {
            _items.Add(key, value);
        }

        public IEnumerator<T> GetEnumerator()
        {
            return _items.Values.GetEnumerator();
        }

        #region IEnumerable Members

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return _items.Values.GetEnumerator();
        }

        #endregion
    }
}
