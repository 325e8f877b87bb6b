/*
 * A list step for choosing a person, with a filter panel for display, first and last name and an
 * "Add a new person" link. The selected-person field and the filter settings are either passed in
 * or defaulted. Both are then handed to a lazily created PersonListViewSettings, so the list, the
 * filter panel and callers reading SelectedPerson all share the same objects.
 */
using System;
using DalmeTia.KennelKeeper.DataModel;
using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.Binding.Controls;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
	public class ChoosePersonWizardStep : ChooseFromListWizardStep, IDisposable
	{
		private BindableField<Person> _selectedPerson;
		private string _title;
		private PersonFilterSettings _filterSettings;
		private bool _disposed;
		private BindableField<string> _addLinkLabelTextBindableField;
		private PersonListViewSettings _personListViewSettings;

		/// <summary>
		/// Every constructor ends in the four-argument one; missing pieces default to new filter
		/// settings and to a person field holding null.
		/// </summary>
		public ChoosePersonWizardStep(string title, params Tip[] tips)
			: this(title, new PersonFilterSettings(), tips)
		{
		}

		public ChoosePersonWizardStep(string title, BindableField<Person> selectedPerson, params Tip[] tips)
			: this(title, selectedPerson, new PersonFilterSettings(), tips)
		{
		}

		public ChoosePersonWizardStep(string title, PersonFilterSettings filterSettings, params Tip[] tips)
			: this(title, new BindableField<Person>(null), filterSettings, tips)
		{
		}

		public ChoosePersonWizardStep(string title, BindableField<Person> selectedPerson, PersonFilterSettings filterSettings, params Tip[] tips)
			: base(tips)
		{
			_title = title;
			_selectedPerson = selectedPerson;
			_filterSettings = filterSettings;
		}

		protected override BindableListViewSettings BindableListViewSettings
		{
			get
			{
				// Created on first use and reused, so GetWizardBody and IsValid bind to the same
				// settings instance.
				if (_personListViewSettings == null)
				{
					_personListViewSettings = new PersonListViewSettings(_selectedPerson, _filterSettings);
				}
				return _personListViewSettings;
			}
		}

		protected override IBindableField<string> AddLinkLabelTextBindableField
		{
			get
			{
				if (_addLinkLabelTextBindableField == null)
				{
					_addLinkLabelTextBindableField = new BindableField<string>("Add a new person");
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
			// Binds the panel's three text boxes to the same filter settings object that the list
			// view settings received.
			PersonListFilterBody body = new PersonListFilterBody();
			body.DisplayNameLabeledBindableTextBox.Bind(_filterSettings.DisplayNameLabeledBindableTextBoxSettings);
			body.FirstNameLabeledBindableTextBox.Bind(_filterSettings.FirstNameLabeledBindableTextBoxSettings);
			body.LastNameLabeledBindableTextBox.Bind(_filterSettings.LastNameLabeledBindableTextBoxSettings);
			return body;
		}

		public BindableField<Person> SelectedPerson
		{
			get { return _selectedPerson; }
		}

		protected override void Dispose(bool disposing)
		{
			// The flag makes a repeated disposal skip the list settings, while the base disposal
			// still runs on every call.
			if (disposing&&!_disposed)
			{
				if (_personListViewSettings != null)
				{
					_personListViewSettings.Dispose();
				}
				_disposed = true;
			}
			base.Dispose(disposing);
		}
	}
}
