/*
 * Keeps three bindable criteria that the filter controls edit through the exposed settings
 * objects. A change to any criterion reaches ValueChanged, which raises the base class's change
 * notification through OnChanged. ValueMatchesFilter then applies every non-empty criterion to an
 * entry, and all of them must pass.
 */
using System;
using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.Binding.Controls;
using DalmeTia.KennelKeeper.DataModel;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
	/// <summary>
	/// Filters news entries by subject and entry text (case-insensitive substrings) and by date
	/// (same day); an empty field does not restrict the match.
	/// </summary>
	public class JournalFilterSettings : FilterSettings<Journal>
	{
		private BindableField<string> _journalSubject;
		private BindableField<string> _journalEntry;
		private BindableField<DateTime?> _dateTime;
		private LabeledBindableTextBoxSettings _journalSubjectLabeledBindableTextBoxSettings;
		private LabeledBindableTextBoxSettings _journalEntryLabeledBindableTextBoxSettings;
		private LabeledBindableDatePickerSettings _dateTimeLabeledBindableTextBox;

		public JournalFilterSettings()
		{
			// Each criterion starts empty or null, so a new filter matches every entry.
			// ValueChanged is passed to each field.
			_journalSubject = new BindableField<string>(string.Empty, null, ValueChanged);
			_journalEntry = new BindableField<string>(string.Empty, null, ValueChanged);
			_dateTime = new BindableField<DateTime?>(null, null, ValueChanged);
			_journalSubjectLabeledBindableTextBoxSettings = new LabeledBindableTextBoxSettings(_journalSubject);
			_journalEntryLabeledBindableTextBoxSettings = new LabeledBindableTextBoxSettings(_journalEntry);
			_dateTimeLabeledBindableTextBox = new LabeledBindableDatePickerSettings(_dateTime);
		}

		public LabeledBindableTextBoxSettings JournalSubjectLabeledBindableTextBoxSettings
		{
			get { return _journalSubjectLabeledBindableTextBoxSettings; }
		}

		public LabeledBindableTextBoxSettings JournalEntryLabeledBindableTextBoxSettings
		{
			get { return _journalEntryLabeledBindableTextBoxSettings; }
		}

		public LabeledBindableDatePickerSettings DateTimeLabeledBindableTextBox
		{
			get { return _dateTimeLabeledBindableTextBox; }
		}

		public override bool ValueMatchesFilter(Journal value)
		{
			// IndexOf with an ignore-case comparison finds the criterion anywhere in the subject.
			// For example, "dog" against "New DOG arrives" gives 4 rather than -1, so the entry
			// passes this check.
			if (!string.IsNullOrEmpty(_journalSubject.Value) && value.JournalSubject.Value.IndexOf(_journalSubject.Value, StringComparison.InvariantCultureIgnoreCase) == -1)
				return false;
			if (!string.IsNullOrEmpty(_journalEntry.Value) && value.JournalEntry.Value.IndexOf(_journalEntry.Value, StringComparison.InvariantCultureIgnoreCase) == -1)
				return false;
			// Only the calendar day is compared. A filter time of 14:00 matches an entry at 09:30
			// on the same day. An entry with no date fails whenever a date criterion is set.
			if (_dateTime.Value.HasValue && (!value.DateTime.Value.HasValue || value.DateTime.Value.Value.Date != _dateTime.Value.Value.Date))
				return false;
			return true;
		}

		/// <summary>
		/// One handler serves all three fields and forwards each change to the base notification.
		/// </summary>
		private void ValueChanged(object sender, EventArgs e)
		{
			OnChanged();
		}
	}
}
