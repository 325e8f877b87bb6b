/*
 * Maps a fixed-length array of keys to a value by nesting dictionaries: each key except the last
 * selects a child dictionary, and the last key maps to the value in that leaf. With two keys,
 * Add([7, "a"], v) stores v under "a" in the dictionary held at _index[7]. Add builds missing
 * levels as it goes, while Remove, Contains and TryFind stop as soon as a level is missing. Every
 * public method rejects a null array or one whose length differs from the key count.
 */
using System;
using System.Collections.Generic;

namespace DalmeTia.KennelKeeper.DataAccess
{
    /// <summary>
    /// Represents a mapping between a list of primary key values and a value.
    /// </summary>
    class Index<T>
    {
        private int _keyCount;
        private Dictionary<object, object> _index;

        public Index(int keyCount)
        {
            _keyCount = keyCount;
            _index = new Dictionary<object, object>();
        }

        public void Add(object[] keys, T value)
        {
            if (keys == null || keys.Length != _keyCount)
                throw new ArgumentException("keys", "Incorrect number of keys.");
            Dictionary<object, object> leaf = GetLeafDictionary(keys, true);

            // Dictionary.Add throws if the same full key is already present.
            leaf.Add(keys[keys.Length - 1], value);
        }

        public void Remove(object[] keys)
        {
            if (keys == null || keys.Length != _keyCount)
                throw new ArgumentException("keys", "Incorrect number of keys.");
            Dictionary<object, object> leaf = GetLeafDictionary(keys, false);

            if (leaf == null) return;

            // Intermediate dictionaries that become empty are left in place.
            leaf.Remove(keys[keys.Length - 1]);
        }

        public bool Contains(object[] keys)
        {
            if (keys == null || keys.Length != _keyCount)
                throw new ArgumentException("keys", "Incorrect number of keys.");
            Dictionary<object, object> leaf = GetLeafDictionary(keys, false);

            if (leaf == null) return false;

            return leaf.ContainsKey(keys[keys.Length - 1]);
        }

        public T Find(object[] keys)
        {
            T item;
            if (TryFind(keys, out item)) return item;
            throw new KeyNotFoundException();
        }

        public bool TryFind(object[] keys, out T value)
        {
            value = default(T);
            if (keys == null || keys.Length != _keyCount)
                throw new ArgumentException("keys", "Incorrect number of keys.");
            Dictionary<object, object> leaf = GetLeafDictionary(keys, false);

            if (leaf == null) return false;

            object valueObj = null;
            if (leaf.TryGetValue(keys[keys.Length - 1], out valueObj))
            {
                value = (T)valueObj;
                return true;
            }
            return false;
        }

        private Dictionary<object, object> GetLeafDictionary(object[] keys, bool createIfMissing)
        {
            Dictionary<object, object> parent = _index;
            // Walks only keys 0 to length-2, and the caller looks up the last key in the returned
            // leaf.
            for (int i = 0; i < keys.Length - 1; i++)
            {
                object child;
                if (!parent.TryGetValue(keys[i], out child))
                {
                    // For lookups this returns null instead of creating levels, so a miss leaves
                    // the index unchanged.
                    if (!createIfMissing) return null;
                    child = new Dictionary<object, object>();
                    parent.Add(keys[i], child);
                }
                parent = (Dictionary<object, object>)child;
            }
            return parent;
        }
    }
}
