using System;
using System.Collections.Generic;
using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.Binding.Collections;
using DalmeTia.KennelKeeper.Binding.Controls;
using DalmeTia.KennelKeeper.DataModel;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
	/// <summary>
	/// List view settings for choosing a single dog from the store, drawn through the filter
	/// settings.
	/// </summary>
	public class DogListViewSettings : SingleSelectBindableListViewSettings<Dog>
	{
		public DogListViewSettings(IBindableField<Dog> selectedValue, DogFilterSettings filterSettings)
			: base(selectedValue,
					new BindableListViewColumn[]
					{
						new BindableListViewColumn("Prefix"),
						new BindableListViewColumn("Registered Name"),
						new BindableListViewColumn("Suffix"),
						new BindableListViewColumn("Gender"),
						new BindableListViewColumn("Date of Birth")
					},
					new DictionaryBindableListViewItemList<Guid, Dog>(
						new FilteredBindableDictionary<Guid, Dog>(DataStore.Dogs.Entities, filterSettings),
						GetBindableListViewItemForKeyValuePair),
					0)
		{
			View = new BindableField<System.Windows.Forms.View>(System.Windows.Forms.View.Details);
		}

		/// <summary>
		/// The columns match those of the dog child lists; the dog itself is the row's value.
		/// </summary>
		private static BindableListViewItem GetBindableListViewItemForKeyValuePair(KeyValuePair<Guid, Dog> keyValuePair)
		{
			Dog dog = keyValuePair.Value;
			return new BindableListViewItem(
				dog,
				dog.Prefix,
				dog.RegisteredName,
				dog.Suffix,
				new CalculatedBindableField<string>(
					delegate() { return dog.Gender.Value == null ? "" : dog.Gender.Value.Value.ToString(); },
					dog.Gender),
				new CalculatedBindableField<string>(
					delegate() { return dog.DateOfBirth.Value == null ? "" : dog.DateOfBirth.Value.Value.ToShortDateString(); },
					dog.DateOfBirth));
		}
	}
}
