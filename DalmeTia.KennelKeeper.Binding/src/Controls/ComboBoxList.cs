/*
 * A bindable list of combo box items that can be sorted, and kept sorted on insert, using a
 * supplied comparison or, without one, item text compared with string.CompareTo. Sort orders the
 * whole list; AddSorted places one item by binary search and assumes the list is already in that
 * order.
 */
using System;
using DalmeTia.KennelKeeper.Binding.Collections;

namespace DalmeTia.KennelKeeper.Binding.Controls
{
    public class ComboBoxList : BindableList<BindableComboBoxItem>
    {
        private Comparison<BindableComboBoxItem> _comparison;

        private Comparison<BindableComboBoxItem> _defaultComparison;

        public ComboBoxList()
        {
            // The default ordering compares Text with string.CompareTo, which is
            // culture-sensitive.
            _defaultComparison = (x, y) => x.Text.CompareTo(y.Text);
        }


        public ComboBoxList(Comparison<BindableComboBoxItem> comparison) : this()
        {
            _comparison = comparison;
        }


        public void AddSorted(object value, string text)
        {
            AddSorted(new BindableComboBoxItem(value, text));
        }

        public void AddSorted(BindableComboBoxItem item)
        {
            var left = 0;
            var right = this.Count - 1;

            if (this.Count == 0)
            {
                this.Add(item);
                return;
            }

            while (true)
            {
                // Trace: inserting D into [A, C, E] gives mid 1, D > C, so left is 2; then mid 2,
                // D < E, so right is 1 and left > right, and D is inserted at 2, giving [A, C, D,
                // E]. An equal item found at mid gets the new item inserted before it.
                var mid = (left + right) / 2;

                var diff = Compare(item, this[mid]);

                if (diff == 0)
                {
                    this.Insert(mid, item);
                    return;
                }

                if (diff < 0)
                {
                    right = mid - 1;

                    if (left > right)
                    {
                        this.Insert(mid, item);
                        break;
                    }
                }
                else
                {
                    left = mid + 1;

                    if (left > right)
                    {
                        this.Insert(mid + 1, item);
                        break;
                    }
                }
            }
        }

        public void Sort()
        {
            if (_comparison != null)
            {
                this.Sort(_comparison);
            }
            else
            {
                this.Sort(_defaultComparison);
            }
        }

        /// <summary>
        /// Uses the same comparison choice as Sort, so AddSorted agrees with the order Sort
        /// produced.
        /// </summary>
        private int Compare(BindableComboBoxItem x, BindableComboBoxItem y)
        {
            if (this._comparison != null)
            {
                return this._comparison(x, y);
            }

            return this._defaultComparison(x, y);
        }
    }
}
