/*
 * Lets the user put an entity on the to-do list and attach a note to it. Bind ties the checkbox to
 * a boolean field and the note box directly to the entity's note, and a change to that field sets
 * or clears the entity's to-do timestamp. Until Bind is called, neither control is tied to any
 * data.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;
using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.DataModel;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
    public partial class AddEntityToDoList : UserControl
    {
        private const string CheckBoxText = "Add this {0} to the To Do list";

        public AddEntityToDoList()
        {
            InitializeComponent();
        }

        public void Bind(IEntity entity)
        {
            _entity = entity;
            // The checkbox starts checked only when the entity already has a to-do timestamp.
            _add = new BindableField<bool>(_entity.ToDoTimeStamp.Value.HasValue);
            _add.ValueChanged += new EventHandler<EventArgs>(_add_ValueChanged);
            AddBindableCheckBox.Bind(
                new Binding.Controls.BindableCheckBoxSettings(
                    _add));

            NoteLabeledBindableTextBox.Bind(
                new Binding.Controls.LabeledBindableTextBoxSettings(
                    new Binding.Controls.BindableTextBoxSettings(
                        _entity.ToDoNote)));
        }

        [DefaultValue("")]
        public string EntityType
        {
            get { return _entityType; }
            set
            {
                _entityType = value;
                // For example, an EntityType of "litter" gives "Add this litter to the To Do
                // list", which replaces the designer's default caption.
                AddBindableCheckBox.Text = string.Format(CultureInfo.InvariantCulture, CheckBoxText, _entityType);
            }
        }

        /// <summary>
        /// Checking the box stamps the current local time. Unchecking it clears both the timestamp
        /// and the note, so an entity that is off the list keeps no leftover note.
        /// </summary>
        private void _add_ValueChanged(object sender, EventArgs e)
        {
            if (_add.Value)
            {
                _entity.ToDoTimeStamp.Value = DateTime.Now;
            }
            else
            {
                _entity.ToDoTimeStamp.Value = null;
                _entity.ToDoNote.Value = string.Empty;
            }
        }
    }
}
