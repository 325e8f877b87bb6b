/*
 * Lists dogs and writes the chosen one into a selection field. The three constructors all end in
 * the four-argument one: one supplies a default DogFilterSettings, another a new null selection.
 * The filter object is used by both the lazily built list settings and the filter body's six
 * controls. Dispose releases the list settings if they were built.
 */
using System;
using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.Binding.Controls;
using DalmeTia.KennelKeeper.DataModel;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
	/// <summary>
	/// Step for choosing one dog; the choice is written to the shared SelectedDog field.
	/// </summary>
	public class ChooseDogWizardStep : ChooseFromListWizardStep, IDisposable
	{
		private BindableField<Dog> _selectedDog;
		private string _title;
		private DogFilterSettings _filterSettings;
		private bool _disposed;
		private BindableField<string> _addLinkLabelTextBindableField;
		private DogListViewSettings _dogListViewSettings;

		/// <summary>
		/// A plain DogFilterSettings is used here, so no dogs are excluded beyond what that filter
		/// itself rejects.
		/// </summary>
		public ChooseDogWizardStep(string title, BindableField<Dog> selectedDog, params Tip[] tips)
			: this(title, selectedDog, new DogFilterSettings(), tips)
		{
		}

		/// <summary>
		/// Starts with no dog chosen.
		/// </summary>
		public ChooseDogWizardStep(string title, DogFilterSettings filterSettings, params Tip[] tips)
			: this(title, new BindableField<Dog>(null), filterSettings, tips)
		{
		}

		/// <summary>
		/// A subclass of the filter can be passed here. For example, BredDogChildListWizard passes
		/// BredDogFilterSettings, which hides dogs the person has already bred.
		/// </summary>
		public ChooseDogWizardStep(string title, BindableField<Dog> selectedDog, DogFilterSettings filterSettings, params Tip[] tips)
			: base(tips)
		{
			_title = title;
			_selectedDog = selectedDog;
			// The same filter instance goes to the list settings and to the body, so they act on
			// one filter.
			_filterSettings = filterSettings;
		}

		protected override BindableListViewSettings BindableListViewSettings
		{
			get
			{
				// Created once, since the base class reads this property many times and must see
				// the same instance.
				if (_dogListViewSettings == null)
				{
					_dogListViewSettings = new DogListViewSettings(_selectedDog, _filterSettings);
				}
				return _dogListViewSettings;
			}
		}

		protected override IBindableField<string> AddLinkLabelTextBindableField
		{
			get
			{
				if (_addLinkLabelTextBindableField == null)
				{
					// Cached, so the base class gets the same field on each read.
					_addLinkLabelTextBindableField = new BindableField<string>("Add a new dog");
				}
				return _addLinkLabelTextBindableField;
			}
		}

		public override string Title
		{
			get
			{
				return _title;
			}
		}

		protected override ListFilterBody GetListFilterBody()
		{
			// A new body is built on each call, but every body binds to the single
			// _filterSettings.
			DogListFilterBody body = new DogListFilterBody();
			body.PrefixLabeledBindableComboBox.Bind(_filterSettings.PrefixLabeledBindableComboBoxSettings);
			body.RegisteredNameLabeledBindableTextBox.Bind(_filterSettings.RegisteredNameLabeledBindableTextBoxSettings);
			body.SuffixLabeledBindableComboBox.Bind(_filterSettings.SuffixLabeledBindableComboBoxSettings);
			body.GenderLabeledBindableComboBox.Bind(_filterSettings.GenderLabeledBindableComboBoxSettings);
			// The after and before pickers are bound to two separate settings objects for the date
			// of birth.
			body.DateOfBirthAfterLabeledBindableDatePicker.Bind(_filterSettings.DateOfBirthAfterLabeledBindableDatePickerSettings);
			body.DateOfBirthBeforeLabeledBindableDatePicker.Bind(_filterSettings.DateOfBirthBeforeLabeledBindableDatePickerSettings);
			return body;
		}

		public BindableField<Dog> SelectedDog
		{
			get { return _selectedDog; }
		}

		protected override void Dispose(bool disposing)
		{
			// The guard keeps a repeated Dispose(true) from disposing the list settings twice. If
			// the settings were never read, there is nothing to release.
			if (disposing && !_disposed)
			{
				if (_dogListViewSettings != null)
				{
					_dogListViewSettings.Dispose();
				}
				_disposed = true;
			}
			base.Dispose(disposing);
		}
	}
}
