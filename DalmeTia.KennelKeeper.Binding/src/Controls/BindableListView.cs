/*
 * Shows a BindableListViewSettings object in a WinForms ListView and keeps the two in step. Bind
 * stores the settings and rebuilds view mode, columns and items through SetSettings. It then
 * subscribes to the settings' change events, so later edits rebuild only the affected part.
 * Selection runs both ways: SetSettings pushes _settings.SelectedItems onto the control, and
 * OnSelectedIndexChanged copies the user's selection back, with _processSelectedIndexChanges
 * muting that path while items are rebuilt. Column clicks re-sort through the Sorter set as
 * ListViewItemSorter and redraw the header arrows with Win32 header messages.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace DalmeTia.KennelKeeper.Binding.Controls
{
    public class BindableListView : ListView
    {
        /// <summary>
        /// Flags choosing which parts SetSettings refreshes; values can be combined with |, and
        /// each part is tested with a bitwise AND.
        /// </summary>
        [Flags]
        private enum SettingType
        {
            Basic = 1,
            Columns = 2,
            Items = 4,
            SelectedItems = 8,
            /// <summary>
            /// Union of the four flags above (1 + 2 + 4 + 8).
            /// </summary>
            All = 15
        }

        /// <summary>
        /// Orders ListViewItems by the bindable field stored in the Tag of the sub-item at
        /// ColumnToSort, in the direction given by SortOrder.
        /// </summary>
        private class Sorter : IComparer
        {
            private int _columnToSort;
            private SortOrder _sortOrder;

            public Sorter(int columnToSort)
            {
                _columnToSort = columnToSort;
                _sortOrder = SortOrder.Ascending;
            }

            public int Compare(object x, object y)
            {
                var listViewItem1 = (ListViewItem)x;
                var bindableField1 = listViewItem1.SubItems[_columnToSort].Tag as IBindableField;
                var listViewItem2 = (ListViewItem)y;
                var bindableField2 = listViewItem2.SubItems[_columnToSort].Tag as IBindableField;
                // Items whose sub-item has no bindable field in its Tag sort before all others,
                // and two such items count as equal.
                if (bindableField1 == null)
                {
                    if (bindableField2 == null)
                        return 0;
                    return -1;
                }

                if (bindableField2 == null)
                    return 1;
                // Values are compared case-insensitively, and the sign is flipped for descending;
                // for example "apple" against "Banana" gives a negative result, so ascending puts
                // apple first and descending puts it last.
                return CaseInsensitiveComparer.Default.Compare(bindableField1.GetValue(), bindableField2.GetValue()) *
                       (_sortOrder == SortOrder.Ascending ? 1 : -1);
            }

            public int ColumnToSort
            {
                get { return _columnToSort; }
                set { _columnToSort = value; }
            }

            public SortOrder SortOrder
            {
                get { return _sortOrder; }
                set { _sortOrder = value; }
            }
        }

        /// <summary>
        /// Size in pixels of the canvas each large image is centred on before it goes into the
        /// image list; being public static, one value is shared by every instance.
        /// </summary>
        public static int LargeImageWidth = 200;
        public static int LargeImageHeight = 200;
        /// <summary>
        /// Fill colour of that canvas, also set as the image list's TransparentColor so the padding
        /// around a centred image is not drawn.
        /// </summary>
        private static Color TransparentColor = Color.FromArgb(111, 111, 111);

        /// <summary>
        /// Puts the up or down sort arrow on a column header by sending messages to the list view's
        /// native header control through user32 SendMessage.
        /// </summary>
        private static class SortIcons
        {
            [DllImport("user32.dll", EntryPoint = "SendMessage")]
            private static extern IntPtr SendMessage(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam);

            private const int HDI_FORMAT = 0x0004;
            private const int HDF_LEFT = 0x0000;
            private const int HDF_STRING = 0x4000;
            private const int HDF_SORTUP = 0x0400;
            private const int HDF_SORTDOWN = 0x0200;

            /// <summary>
            /// LVM_FIRST (0x1000) plus 31 returns the handle of the header control; the HDM_
            /// messages below are HDM_FIRST (0x1200) plus an offset.
            /// </summary>
            private const int LVM_GETHEADER = 0x1000 + 31;

            private const int HDM_GETITEM = 0x1200 + 11;
            private const int HDM_SETITEM = 0x1200 + 12;

            [DllImport("user32.dll", EntryPoint = "SendMessage")]
            private static extern IntPtr SendMessageITEM(IntPtr Handle, int msg, IntPtr wParam, ref HDITEM lParam);

            /// <summary>
            /// Managed layout of the Win32 HDITEM structure, passed by reference so HDM_GETITEM can
            /// fill it; only mask and fmt are used here.
            /// </summary>
            private struct HDITEM
            {
                public int mask;
                public int cxy;

                [MarshalAs(UnmanagedType.LPTStr)] public String pszText;

                public IntPtr hbm;
                public Int32 cchTextMax;
                public Int32 fmt;
                public Int32 lParam;
                public Int32 iImage;
                public Int32 iOrder;
            }

            /// <summary>
            /// Uses the control's Handle, so calling it creates the window if it does not exist
            /// yet. Each column is read with HDM_GETITEM and written back with HDM_SETITEM,
            /// changing only the arrow bits so the rest of the header format is kept.
            /// </summary>
            public static void SetSortIcons(ListView listView, int? oldSortColumn, int newSortColumn,
                SortOrder newSortOrder)
            {
                var headerHandle = SendMessage(listView.Handle, LVM_GETHEADER, IntPtr.Zero, IntPtr.Zero);
                HDITEM hditem;
                if (oldSortColumn.HasValue)
                {
                    hditem = new HDITEM();
                    hditem.mask = HDI_FORMAT;
                    // The old column's arrow is cleared first; without this the previous sort
                    // column would keep showing an arrow.
                    SendMessageITEM(headerHandle, HDM_GETITEM, new IntPtr(oldSortColumn.Value), ref hditem);
                    hditem.fmt &= ~(HDF_SORTUP | HDF_SORTDOWN);
                    SendMessageITEM(headerHandle, HDM_SETITEM, new IntPtr(oldSortColumn.Value), ref hditem);
                }

                hditem = new HDITEM();
                hditem.mask = HDI_FORMAT;
                SendMessageITEM(headerHandle, HDM_GETITEM, new IntPtr(newSortColumn), ref hditem);
                if (newSortOrder == SortOrder.Ascending)
                {
                    hditem.fmt &= ~HDF_SORTDOWN;
                    hditem.fmt |= HDF_SORTUP;
                }
                else
                {
                    hditem.fmt &= ~HDF_SORTUP;
                    hditem.fmt |= HDF_SORTDOWN;
                }

                SendMessageITEM(headerHandle, HDM_SETITEM, new IntPtr(newSortColumn), ref hditem);
            }
        }

        private Sorter _sorter;
        private BindableListViewSettings _settings;

        /// <summary>
        /// False while items are being rebuilt and until the control is created, so
        /// OnSelectedIndexChanged does not copy a partial or empty selection into the settings.
        /// </summary>
        private bool _processSelectedIndexChanges;

        /// <summary>
        /// With no settings bound yet, SetSettings leaves a large-icon view with no columns or
        /// items; sorting starts on column 0, ascending.
        /// </summary>
        public BindableListView()
        {
            GetLargeImageList().TransparentColor = TransparentColor;
            _sorter = new Sorter(0);
            ListViewItemSorter = _sorter;
            SetSettings(SettingType.All);
        }

        /// <summary>
        /// Unsubscribe runs before _settings is replaced, so the handlers detach from the previous
        /// settings object rather than the new one. Columns are rebuilt only here and in the
        /// constructor, since no subscribed event asks for SettingType.Columns.
        /// </summary>
        public void Bind(BindableListViewSettings settings)
        {
            Unsubscribe();
            _settings = settings;
            SetSettings(SettingType.All);
            // The sort column comes from the settings, but the sort order left from earlier
            // sorting is kept.
            _sorter.ColumnToSort = _settings.DefaultSortColumn;
            Subscribe();
            Sort();
            SortIcons.SetSortIcons(this, null, _sorter.ColumnToSort, _sorter.SortOrder);
        }

        private void _settings_ValueChanged(object sender, EventArgs e)
        {
            SetSettings(SettingType.Basic);
        }

        /// <summary>
        /// An item added to or removed from _settings.Items rebuilds every row, then reconciles the
        /// selection against the new rows.
        /// </summary>
        private void _settings_Items_Changed(object sender, EventArgs e)
        {
            SetSettings(SettingType.Items);
            SetSettings(SettingType.SelectedItems);
        }

        /// <summary>
        /// During a bulk change the per-item handlers are detached, so the list is not rebuilt once
        /// for every added or removed item.
        /// </summary>
        private void _settings_Items_BulkChanging(object sender, EventArgs e)
        {
            _settings.Items.ItemAdded -= _settings_Items_Changed;
            _settings.Items.ItemRemoved -= _settings_Items_Changed;
        }

        /// <summary>
        /// Re-attaches the per-item handlers and does a single rebuild for the whole bulk change.
        /// </summary>
        private void _settings_Items_BulkChanged(object sender, EventArgs e)
        {
            _settings.Items.ItemAdded += _settings_Items_Changed;
            _settings.Items.ItemRemoved += _settings_Items_Changed;
            SetSettings(SettingType.Items);
            SetSettings(SettingType.SelectedItems);
        }

        private void _settings_SelectedItems_Changed(object sender, EventArgs e)
        {
            SetSettings(SettingType.SelectedItems);
        }

        /// <summary>
        /// Copies the control's selection into _settings.SelectedItems, matching rows by their Tag.
        /// Each RemoveAt or Add raises the settings list's events, which run
        /// SetSettings(SettingType.SelectedItems) through the handlers attached in Subscribe.
        /// </summary>
        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            if (_processSelectedIndexChanges)
            {
                // Walks backwards so RemoveAt(i) only shifts entries that have already been
                // checked.
                for (int i = _settings.SelectedItems.Count - 1; i >= 0; i--)
                {
                    var o = _settings.SelectedItems[i];
                    bool found = false;
                    foreach (ListViewItem listViewItem in SelectedItems)
                    {
                        if (listViewItem.Tag.Equals(o))
                        {
                            found = true;
                            break;
                        }
                    }

                    if (!found)
                    {
                        _settings.SelectedItems.RemoveAt(i);
                    }
                }

                // Adds rows the user newly selected that the settings list does not hold yet, so
                // no entry is added twice.
                foreach (ListViewItem selectedItem in SelectedItems)
                {
                    if (!_settings.SelectedItems.Contains((BindableListViewItem)selectedItem.Tag))
                    {
                        _settings.SelectedItems.Add((BindableListViewItem)selectedItem.Tag);
                    }
                }
            }

            base.OnSelectedIndexChanged(e);
        }

        /// <summary>
        /// Selection changes before the control is created are ignored; copying starts only from
        /// here.
        /// </summary>
        protected override void OnCreateControl()
        {
            _processSelectedIndexChanges = true;
            base.OnCreateControl();
        }

        protected override void OnDoubleClick(EventArgs e)
        {
            _settings.OnDoubleClick();
            base.OnDoubleClick(e);
        }

        /// <summary>
        /// Clicking the current sort column toggles the order, and clicking another column sorts it
        /// ascending. For example, with column 2 ascending, a click on 2 gives descending; a click
        /// on 0 then gives column 0 ascending and clears the arrow on column 2.
        /// </summary>
        protected override void OnColumnClick(ColumnClickEventArgs e)
        {
            int lastSortColumn = _sorter.ColumnToSort;
            if (e.Column == _sorter.ColumnToSort)
            {
                if (_sorter.SortOrder == SortOrder.Ascending)
                    _sorter.SortOrder = SortOrder.Descending;
                else
                    _sorter.SortOrder = SortOrder.Ascending;
            }
            else
            {
                _sorter.ColumnToSort = e.Column;
                _sorter.SortOrder = SortOrder.Ascending;
            }

            Sort();
            SortIcons.SetSortIcons(this, lastSortColumn, _sorter.ColumnToSort, _sorter.SortOrder);
            base.OnColumnClick(e);
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            if (Columns.Count > 0)
            {
                // A width of -2 makes the last column stretch to fill the remaining client width.
                Columns[Columns.Count - 1].Width = -2;

                // a little hack to force it to update the scrollbars
                Width += 1;
                Width -= 1;
            }
        }

        /// <summary>
        /// Refreshes the parts named by settingType from _settings. With no settings bound, each
        /// part falls back to a default: large-icon view, no columns, no items.
        /// </summary>
        private void SetSettings(SettingType settingType)
        {
            if ((settingType & SettingType.Basic) != 0)
            {
                if (_settings == null || _settings.View == null)
                    View = View.LargeIcon;
                else
                    View = _settings.View.Value;
            }

            if ((settingType & SettingType.Columns) != 0)
            {
                Columns.Clear();
                if (_settings != null && _settings.GetColumns() != null)
                {
                    foreach (var bindableListViewColumn in _settings.GetColumns())
                    {
                        Columns.Add(bindableListViewColumn.Text);
                    }
                }
            }

            if ((settingType & SettingType.Items) != 0)
            {
                // Muted because clearing and re-adding rows changes the selection, which would
                // otherwise make OnSelectedIndexChanged drop the settings' selected entries.
                _processSelectedIndexChanges = false;
                Items.Clear();
                if (LargeImageList != null)
                {
                    LargeImageList.Images.Clear();
                }

                if (_settings != null && _settings.Items != null)
                {
                    foreach (var bindableListViewItem in _settings.Items)
                    {
                        var listViewItem = new ListViewItem(bindableListViewItem.GetColumnDisplayValues());

                        // Each sub-item's Tag holds the bindable field behind that column, which
                        // Sorter reads. ColumnValues must be no longer than the display values,
                        // since each index is used on SubItems.
                        for (int i = 0; i < bindableListViewItem.ColumnValues.Length; i++)
                        {
                            listViewItem.SubItems[i].Tag = bindableListViewItem.ColumnValues[i];
                        }

                        // The row Tag holds the BindableListViewItem itself, which every selection
                        // match compares with Equals.
                        listViewItem.Tag = bindableListViewItem;

                        // The image bytes are decoded, centred on a LargeImageWidth by
                        // LargeImageHeight canvas and stored under the item's ImageKey, which the
                        // row then references.
                        if (bindableListViewItem.LargeImage != null && bindableListViewItem.LargeImage.Value != null)
                        {
                            GetLargeImageList()
                                .Images.Add(bindableListViewItem.ImageKey,
                                    CenterImageOnCanvas(Image.FromStream(new MemoryStream(bindableListViewItem.LargeImage.Value)), 
                                    LargeImageWidth, LargeImageHeight));
                            listViewItem.ImageKey = bindableListViewItem.ImageKey;
                        }

                        // Items already in _settings.SelectedItems come back selected after the
                        // rebuild.
                        if (_settings.SelectedItems.Contains(bindableListViewItem))
                        {
                            listViewItem.Selected = true;
                        }

                        Items.Add(listViewItem);
                    }
                }
                _processSelectedIndexChanges = true;
            }

            // Pushes the settings' selection onto the control. Entries with no matching row are
            // dropped from the settings, matching rows are selected, and rows selected in the
            // control but missing from the settings are deselected.
            if ((settingType & SettingType.SelectedItems) != 0)
            {
                if (_settings != null)
                {
                    // Runs backwards for the same reason as in OnSelectedIndexChanged: RemoveAt(i)
                    // leaves the unchecked indices unchanged.
                    for (int i = _settings.SelectedItems.Count - 1; i >= 0; i--)
                    {
                        var o = _settings.SelectedItems[i];
                        bool found = false;
                        foreach (ListViewItem listViewItem in Items)
                        {
                            if (listViewItem.Tag.Equals(o))
                            {
                                if (!listViewItem.Selected)
                                {
                                    listViewItem.Selected = true;
                                }
                                found = true;
                                break;
                            }
                        }

                        if (!found)
                        {
                            _settings.SelectedItems.RemoveAt(i);
                        }
                    }

                    foreach (ListViewItem selectedItem in SelectedItems)
                    {
                        if (!_settings.SelectedItems.Contains((BindableListViewItem)selectedItem.Tag))
                        {
                            if (selectedItem.Selected)
                            {
                                selectedItem.Selected = false;
                            }
                        }
                    }
                }
            }

            // Runs after every refresh, whatever the flags; -2 asks the control to size each
            // column to its header text.
            foreach (ColumnHeader column in Columns)
            {
                column.Width = -2;
            }
        }

        /// <summary>
        /// Attaches to whichever of View, Items and SelectedItems exist; must be paired with
        /// Unsubscribe on the same _settings object.
        /// </summary>
        private void Subscribe()
        {
            if (_settings != null)
            {
                if (_settings.View != null)
                {
                    _settings.View.ValueChanged += _settings_ValueChanged;
                }

                if (_settings.Items != null)
                {
                    _settings.Items.ItemAdded += _settings_Items_Changed;
                    _settings.Items.ItemRemoved += _settings_Items_Changed;
                    _settings.Items.BulkChanging += _settings_Items_BulkChanging;
                    _settings.Items.BulkChanged += _settings_Items_BulkChanged;
                }

                if (_settings.SelectedItems != null)
                {
                    _settings.SelectedItems.ItemAdded += _settings_SelectedItems_Changed;
                    _settings.SelectedItems.ItemRemoved += _settings_SelectedItems_Changed;
                }
            }
        }

        private void Unsubscribe()
        {
            if (_settings != null)
            {
                if (_settings.View != null)
                {
                    _settings.View.ValueChanged -= _settings_ValueChanged;
                }

                if (_settings.Items != null)
                {
                    _settings.Items.ItemAdded -= _settings_Items_Changed;
                    _settings.Items.ItemRemoved -= _settings_Items_Changed;
                    _settings.Items.BulkChanging -= _settings_Items_BulkChanging;
                    _settings.Items.BulkChanged -= _settings_Items_BulkChanged;
                }

                if (_settings.SelectedItems != null)
                {
                    _settings.SelectedItems.ItemAdded -= _settings_SelectedItems_Changed;
                    _settings.SelectedItems.ItemRemoved -= _settings_SelectedItems_Changed;
                }
            }
        }

        /// <summary>
        /// Creates the large image list on first use with 32-bit colour; the constructor calls
        /// this, so the list exists from construction on.
        /// </summary>
        private ImageList GetLargeImageList()
        {
            if (LargeImageList == null)
            {
                LargeImageList = new ImageList();
                LargeImageList.ImageSize = new Size(200, 200);
                LargeImageList.ColorDepth = ColorDepth.Depth32Bit;
            }
            return LargeImageList;
        }

        /// <summary>
        /// Returns a new width by height bitmap filled with TransparentColor, with the image drawn
        /// at its own size in the middle. For a 120 by 80 image on a 200 by 200 canvas, the offsets
        /// are (200-120)/2 = 40 and (200-80)/2 = 60. An image larger than the canvas gets negative
        /// offsets and is cropped evenly on both sides.
        /// </summary>
        private static Image CenterImageOnCanvas(Image image, int width, int height)
        {
            var bitmap = new Bitmap(width, height);

            using (Graphics gfx = Graphics.FromImage(bitmap))
            {
                gfx.Clear(TransparentColor);

                gfx.DrawImage(image, (width - image.Width)/2, (height - image.Height)/2,
                    image.Width, image.Height);
            }

            return bitmap;
        }

        /// <summary>
        /// Detaches from the settings' events so they stop calling into a disposed control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Unsubscribe();
            }
            base.Dispose(disposing);
        }
    }
}
