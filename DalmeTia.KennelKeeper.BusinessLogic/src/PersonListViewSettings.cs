/*
 * List-view settings that show people from DataStore.People, filtered by the given filter
 * settings, in three columns: display, first and last name. Selection is single and bound to
 * selectedValue. Each dictionary entry becomes a row through the static converter.
 */
using System;
using System.Collections.Generic;
using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.Binding.Collections;
using DalmeTia.KennelKeeper.Binding.Controls;
using DalmeTia.KennelKeeper.DataModel;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
	public class PersonListViewSettings : SingleSelectBindableListViewSettings<Person>
	{
		public PersonListViewSettings(IBindableField<Person> selectedValue, PersonFilterSettings filterSettings)
			: base(selectedValue,
					new BindableListViewColumn[] { new BindableListViewColumn("Display Name"), new BindableListViewColumn("First Name"), new BindableListViewColumn("Last Name") },
					new DictionaryBindableListViewItemList<Guid, Person>(
						new FilteredBindableDictionary<Guid, Person>(DataStore.People.Entities, filterSettings),
						People_ConvertBindableFieldToBindableListViewItem),
					0)
		{
			// The Details view is what makes the column headers and the per-column values visible.
			View = new BindableField<System.Windows.Forms.View>(System.Windows.Forms.View.Details);
		}

		#region Static event handlers

		/// <summary>
		/// Cell values follow the column order declared in the constructor, and the row carries the
		/// Person as its value.
		/// </summary>
		private static BindableListViewItem People_ConvertBindableFieldToBindableListViewItem(KeyValuePair<Guid, Person> keyValuePair)
		{
			return new BindableListViewItem(
				keyValuePair.Value,
				keyValuePair.Value.DisplayName,
				keyValuePair.Value.FirstName,
				keyValuePair.Value.LastName
			);
		}
		#endregion Static event handlers
	}
}
