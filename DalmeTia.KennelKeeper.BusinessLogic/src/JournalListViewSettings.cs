/*
 * Configures a details-view list of journal entries, drawn from the journal store through the
 * given filter. The list has Date, Subject and Entry columns, and its single selection is written
 * to the given field. A static factory turns each key/value pair into a row, formatting the date
 * and shortening the entry text.
 */
using System;
using System.Collections.Generic;
using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.Binding.Collections;
using DalmeTia.KennelKeeper.Binding.Controls;
using DalmeTia.KennelKeeper.DataModel;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
	public class JournalListViewSettings : SingleSelectBindableListViewSettings<Journal>
	{
		public JournalListViewSettings(IBindableField<Journal> selectedValue, JournalFilterSettings filterSettings)
			: base(selectedValue,
					new BindableListViewColumn[] { new BindableListViewColumn("Date"), new BindableListViewColumn("Subject"), new BindableListViewColumn("Entry") },
					new DictionaryBindableListViewItemList<Guid, Journal>(
						new FilteredBindableDictionary<Guid, Journal>(DataStore.Journal.Entities, filterSettings),
						GetBindableListViewItemForKeyValuePair),
					0)
		{
			View = new BindableField<System.Windows.Forms.View>(System.Windows.Forms.View.Details);
		}

		static BindableListViewItem GetBindableListViewItemForKeyValuePair(KeyValuePair<Guid, Journal> keyValuePair)
		{
			string s;

			// A missing date shows as an empty cell instead of being read from the empty nullable
			// value.
			if (keyValuePair.Value.DateTime.Value == null)
			{
				s = string.Empty;
			}
			else
			{
				s = keyValuePair.Value.DateTime.Value.Value.ToShortDateString();
			}
			BindableField<string> dateField = new BindableField<string>(s);

			s = keyValuePair.Value.JournalEntry.Value;
			// Line breaks become spaces so the entry stays on one row.
			s = s.Replace('\n', ' ');
			s = s.Replace('\r', ' ');
			// Text longer than 35 characters is cut to 35 and gets "..." appended. For example, a
			// 50-character entry shows as 38 characters.
			if (s.Length > 35)
			{
				s = s.Remove(35);
				s = s.Insert(s.Length, "...");
			}
			BindableField<string> subjectField = new BindableField<string>(s);

			// The row shows the formatted date, the live subject field and the shortened entry.
			// The date and entry cells hold strings computed here.
			return new BindableListViewItem(
				keyValuePair.Value,
				new IBindableField[] { keyValuePair.Value.DateTime, keyValuePair.Value.JournalSubject, keyValuePair.Value.JournalEntry },
				dateField,
				keyValuePair.Value.JournalSubject,
				subjectField);
		}
	}
}
