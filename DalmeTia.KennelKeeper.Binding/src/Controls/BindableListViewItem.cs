using System;

namespace DalmeTia.KennelKeeper.Binding.Controls
{
    /// <summary>
    /// One list view row: the value it stands for, the bound field shown in each column and an
    /// optional thumbnail.
    /// </summary>
    public class BindableListViewItem
    {
        private object _value;

        private IBindableField[] _refreshFields;

        private IBindableField[] _columnValues;

        private IBindableField<byte[]> _largeImage;

        /// <summary>
        /// Names the row's thumbnail in the list view's image list; unique per item.
        /// </summary>
        private string _imageKey = Guid.NewGuid().ToString();

        public BindableListViewItem(object value, params IBindableField[] columnValues)
            : this(value, columnValues, columnValues)
        {
        }

        /// <summary>
        /// The refresh fields are the source fields the row's columns are computed from.
        /// </summary>
        public BindableListViewItem(object value, IBindableField[] refreshFields, params IBindableField[] columnValues)
        {
            _value = value;
            _refreshFields = refreshFields;
            _columnValues = columnValues;
        }

        public BindableListViewItem(object value, IBindableField<string>[] columns, IBindableField<byte[]> largeImage)
            : this(value, columns, columns)
        {
            _largeImage = largeImage;
        }

        public object Value
        {
            get { return _value; }
        }

        public IBindableField[] ColumnValues
        {
            get { return _columnValues; }
        }

        public IBindableField<byte[]> LargeImage
        {
            get { return _largeImage; }
        }

        public string ImageKey
        {
            get { return _imageKey; }
        }

        /// <summary>
        /// The text of each column; a null value shows as empty.
        /// </summary>
        public string[] GetColumnDisplayValues()
        {
            string[] displayValues = new string[_columnValues.Length];
            for (int i = 0; i < _columnValues.Length; i++)
            {
                object value = _columnValues[i].GetValue();
                displayValues[i] = value == null ? string.Empty : value.ToString();
            }
            return displayValues;
        }
    }
}
