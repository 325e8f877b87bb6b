/*
 * Configures a single-select list of pictures drawn from the pictures store through the given
 * filter. It defines no columns.
 */
using System;
using System.Collections.Generic;
using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.Binding.Collections;
using DalmeTia.KennelKeeper.Binding.Controls;
using DalmeTia.KennelKeeper.DataModel;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
	public class PictureListViewSettings : SingleSelectBindableListViewSettings<Picture>
	{
		public PictureListViewSettings(IBindableField<Picture> selectedValue, PictureFilterSettings filterSettings)
			: base(selectedValue,
					new BindableListViewColumn[] { },
					new DictionaryBindableListViewItemList<Guid, Picture>(
						new FilteredBindableDictionary<Guid, Picture>(
							DataStore.Pictures.Entities, filterSettings),
						delegate(KeyValuePair<Guid, Picture> keyValuePair)
						{
							// Each row carries the picture as its value plus its thumbnail data,
							// with no text fields at all.
							return new BindableListViewItem(
									keyValuePair.Value,
									new IBindableField<string>[] { },
									keyValuePair.Value.ThumbnailData);
						}),
					0)
		{
		}
	}
}
