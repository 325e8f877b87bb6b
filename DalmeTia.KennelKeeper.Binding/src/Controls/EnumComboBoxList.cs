using System;
using System.Text.RegularExpressions;

namespace DalmeTia.KennelKeeper.Binding.Controls
{
    /// <summary>
    /// Combo-box items for every member of an enum, in declaration order unless a comparison is
    /// given. Member names are shown split into words, e.g. "SlideShow" as "Slide Show", unless a
    /// formatter is given.
    /// </summary>
    public class EnumComboBoxList<T> : ComboBoxList
    {
        public EnumComboBoxList(bool includeNull)
            : this(includeNull, null, null)
        {
        }

        public EnumComboBoxList(bool includeNull, Comparison<T> comparison)
            : this(includeNull, comparison, null)
        {
        }

        public EnumComboBoxList(bool includeNull, FormatEnumName formatEnumName)
            : this(includeNull, null, formatEnumName)
        {
        }

        private EnumComboBoxList(bool includeNull, Comparison<T> comparison, FormatEnumName formatEnumName)
        {
            if (formatEnumName == null)
            {
                formatEnumName = SplitWords;
            }

            foreach (T value in Enum.GetValues(typeof(T)))
            {
                Add(new BindableComboBoxItem(value, formatEnumName(value.ToString())));
            }

            if (comparison != null)
            {
                Sort(delegate(BindableComboBoxItem x, BindableComboBoxItem y) { return comparison((T)x.Value, (T)y.Value); });
            }

            // The empty-text item stands for "no value" and always comes first.
            if (includeNull)
            {
                Insert(0, new BindableComboBoxItem(null, string.Empty));
            }
        }

        private static string SplitWords(string name)
        {
            return Regex.Replace(name, "(?<=[a-z])(?=[A-Z])", " ");
        }
    }
}
