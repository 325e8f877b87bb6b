/*
 * A WinForms combo box that mirrors a bound settings object: it copies the item list, the bound
 * value, the enabled flag and the owner-draw mode from the settings into the control, and writes
 * user edits back into the settings' value field. Bind detaches handlers from the previous
 * settings, stores the new ones, refreshes the control and then subscribes. After that, list add
 * and remove events rebuild the items, while value or enabled changes refresh only selection, text
 * and state. In DropDown style the typed text is the value; in DropDownList style the selected
 * item's Value is.
 */
using System;
using DalmeTia.KennelKeeper.Binding.Controls;
using System.Windows.Forms;

namespace DalmeTia.KennelKeeper.Binding.Controls
{
    public class BindableComboBox : ComboBox
    {
        /// <summary>
        /// Null until Bind is called; with null settings the control shows no items and empty text,
        /// and stays enabled.
        /// </summary>
        private BindableComboBoxSettings _settings;

        public BindableComboBox()
        {
            SetSettings(true);
        }

        public void Bind(BindableComboBoxSettings settings)
        {
            // Detach from the old settings first so their events stop reaching this control, then
            // refresh before subscribing to the new ones.
            this.Unsubscribe();

            _settings = settings;

            SetSettings(true);
            this.Subscribe();
        }

        private void _settings_ValueChanged(object sender, EventArgs e)
        {
            // Value and enabled changes leave the list as it is, so the items are not rebuilt.
            SetSettings(false);
        }

        private void _settings_List_Changed(object sender, EventArgs e)
        {
            // An added or removed list item rebuilds the whole Items collection and then reselects
            // the bound value.
            SetSettings(true);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            // Only the editable DropDown style writes typed text back; DropDownList reports its
            // choice through OnSelectedValueChanged instead.
            if (this.DropDownStyle == ComboBoxStyle.DropDown
                && _settings != null)
            {
                _settings.Value.SetValue(this.Text);
            }

            base.OnTextChanged(e);
        }

        protected override void OnSelectedValueChanged(EventArgs e)
        {
            if (this.DropDownStyle == ComboBoxStyle.DropDownList
                && _settings != null)
            {
                // No selection, or an item whose text is empty, maps to a null value, which
                // matches a blank item with a null Value such as the one
                // BindableDictionaryComboBoxList adds when allowNull is set.
                if (this.SelectedItem == null
                    || string.IsNullOrEmpty(this.SelectedItem.ToString()))
                {
                    _settings.Value.SetValue(null);
                }
                else
                {
                    // The cast relies on Items holding BindableComboBoxItem objects, as
                    // SetSettings fills it from _settings.List.
                    _settings.Value.SetValue(((BindableComboBoxItem)this.SelectedItem).Value);
                }
            }

            base.OnSelectedValueChanged(e);
        }

        /// <summary>
        /// The control raises these overrides in owner-draw modes, which SetSettings selects only
        /// when bound settings have a DrawItem.
        /// </summary>
        protected override void OnMeasureItem(MeasureItemEventArgs e)
        {
            _settings.PerformMeasureItem(e, this.Font);

            base.OnMeasureItem(e);
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            _settings.PerformDrawItem(e, this.Font);

            base.OnDrawItem(e);
        }

        private void SetSettings(bool setList)
        {
            if(setList)
            {
                this.Items.Clear();

                if (_settings != null
                    && _settings.List != null)
                {
                    this.Items.AddRange(_settings.List.ToArray());
                }
            }

            if (this.DropDownStyle == ComboBoxStyle.DropDownList)
            {
                if (_settings != null
                    && _settings.Value != null)
                {
                    // The loop does not break, so with duplicate values the last match wins: a
                    // value of 3 held by the items at indexes 1 and 4 leaves SelectedIndex at 4.
                    // If nothing matches, the selection is left as it was.
                    for (int i = 0; i < _settings.List.Count; i++)
                    {
                        var value = _settings.Value.GetValue();

                        // A null bound value selects an item whose own Value is null, such as the
                        // blank entry.
                        if (value == null)
                        {
                            if (_settings.List[i].Value == null)
                            {
                                this.SelectedIndex = i; 
                            }
                        }
                        else if (value.Equals(_settings.List[i].Value))
                        {
                            this.SelectedIndex = i;
                        }
                    }
                }
            }
            else
            {
                if (_settings == null
                    || _settings.Value == null)
                {
                    this.Text = "";
                }
                else
                {
                    var value = _settings.Value.GetValue();

                    if(value == null)
                    {
                        this.Text = string.Empty;
                    }
                    else if (this.Text != value.ToString())
                    {
                        this.Text = value.ToString();
                    }
                }
            }

            // A missing Enabled field means the control is enabled.
            if (_settings == null
                || _settings.Enabled == null)
            {
                this.Enabled = true;
            }
            else
            {
                this.Enabled = _settings.Enabled.Value;
            }

            // Owner drawing is turned on only when DrawItem is set, with variable item heights if
            // MeasureItem is also given; otherwise DrawMode keeps its current value.
            if (_settings != null
                && _settings.DrawItem != null)
            {
                if (_settings.MeasureItem != null)
                {
                    this.DrawMode = DrawMode.OwnerDrawVariable;
                }
                else
                {
                    this.DrawMode = DrawMode.OwnerDrawFixed;
                }
            }
        }

        private void Subscribe()
        {
            if (_settings != null)
            {
                if (_settings.List != null)
                {
                    _settings.List.ItemAdded += _settings_List_Changed;
                    _settings.List.ItemRemoved += _settings_List_Changed;
                }

                if (_settings.Value != null)
                {
                    _settings.Value.ValueChanged += _settings_ValueChanged;
                }

                if (_settings.Enabled != null)
                {
                    // Enabled changes share the value handler, which refreshes everything except
                    // the list.
                    _settings.Enabled.ValueChanged += _settings_ValueChanged;
                }
            }
        }

        private void Unsubscribe()
        {
            if (_settings != null)
            {
                if (_settings.List != null)
                {
                    _settings.List.ItemAdded -= _settings_List_Changed;
                    _settings.List.ItemRemoved -= _settings_List_Changed;
                }

                if (_settings.Value != null)
                {
                    _settings.Value.ValueChanged -= _settings_ValueChanged;
                }

                if (_settings.Enabled != null)
                {
                    _settings.Enabled.ValueChanged -= _settings_ValueChanged;
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Detaching here keeps the settings' events from calling into a disposed control.
                this.Unsubscribe();
            }

            base.Dispose(disposing);
        }
    }
}
