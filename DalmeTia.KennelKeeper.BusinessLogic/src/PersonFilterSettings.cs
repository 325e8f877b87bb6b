/*
 * Holds three text criteria (display, first and last name) for filtering Person objects, each kept
 * in a bindable string field wrapped by a labeled text box setting. Editing any field calls
 * ValueChanged, which raises the base class's OnChanged. ValueMatchesFilter tests a Person against
 * whichever criteria are non-empty. The constructor creates the fields eagerly, and the lazy
 * getters rebuild any that are null with the same empty default and change handler.
 */
using System;
using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.Binding.Controls;
using DalmeTia.KennelKeeper.DataModel;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
	public class PersonFilterSettings : FilterSettings<Person>
	{
		#region Constructors

		/// <summary>
		/// Each field is created before the setting that wraps it; swapping a pair would pass a
		/// null field to the setting.
		/// </summary>
		public PersonFilterSettings()
		{
			_displayName = new BindableField<string>(string.Empty, null, ValueChanged);
			_displayNameLabeledBindableTextBoxSettings = new LabeledBindableTextBoxSettings(_displayName);
			_firstName = new BindableField<string>(string.Empty, null, ValueChanged);
			_firstNameLabeledBindableTextBoxSettings = new LabeledBindableTextBoxSettings(_firstName);
			_lastName = new BindableField<string>(string.Empty, null, ValueChanged);
			_lastNameLabeledBindableTextBoxSettings = new LabeledBindableTextBoxSettings(_lastName);
		}

		#endregion Constructors

		#region Fields

		private BindableField<string> _displayName;
		private LabeledBindableTextBoxSettings _displayNameLabeledBindableTextBoxSettings;
		private BindableField<string> _firstName;
		private LabeledBindableTextBoxSettings _firstNameLabeledBindableTextBoxSettings;
		private BindableField<string> _lastName;
		private LabeledBindableTextBoxSettings _lastNameLabeledBindableTextBoxSettings;

		#endregion Fields

		#region Properties

		/// <summary>
		/// If the setting is null it is rebuilt over DisplayName, whose getter in turn recreates
		/// the field if needed.
		/// </summary>
		public LabeledBindableTextBoxSettings DisplayNameLabeledBindableTextBoxSettings
		{
			get
			{
				if (_displayNameLabeledBindableTextBoxSettings == null)
				{
					_displayNameLabeledBindableTextBoxSettings = new LabeledBindableTextBoxSettings(DisplayName);
				}
				return _displayNameLabeledBindableTextBoxSettings;
			}
		}

		public LabeledBindableTextBoxSettings FirstNameLabeledBindableTextBoxSettings
		{
			get
			{
				if (_firstNameLabeledBindableTextBoxSettings == null)
				{
					_firstNameLabeledBindableTextBoxSettings = new LabeledBindableTextBoxSettings(FirstName);
				}
				return _firstNameLabeledBindableTextBoxSettings;
			}
		}

		public LabeledBindableTextBoxSettings LastNameLabeledBindableTextBoxSettings
		{
			get
			{
				if (_lastNameLabeledBindableTextBoxSettings == null)
				{
					_lastNameLabeledBindableTextBoxSettings = new LabeledBindableTextBoxSettings(LastName);
				}
				return _lastNameLabeledBindableTextBoxSettings;
			}
		}

		private BindableField<string> DisplayName
		{
			get
			{
				if (_displayName == null)
				{
					_displayName = new BindableField<string>(string.Empty, null, ValueChanged);
				}
				return _displayName;
			}
		}

		private BindableField<string> FirstName
		{
			get
			{
				if (_firstName == null)
				{
					_firstName = new BindableField<string>(string.Empty, null, ValueChanged);
				}
				return _firstName;
			}
		}

		private BindableField<string> LastName
		{
			get
			{
				if (_lastName == null)
				{
					_lastName = new BindableField<string>(string.Empty, null, ValueChanged);
				}
				return _lastName;
			}
		}

		#endregion Properties

		#region Methods

		/// <summary>
		/// The criteria combine with AND: a person passes only if every non-empty criterion
		/// appears, ignoring case, somewhere in the matching name. For example, with FirstName set
		/// to "ann" and the others empty, a first name of "Joanne" passes and "Bob" fails. Empty
		/// criteria are skipped, so an all-empty filter accepts every person.
		/// </summary>
		public override bool ValueMatchesFilter(Person value)
		{
			if (!string.IsNullOrEmpty(DisplayName.Value) && value.DisplayName.Value.IndexOf(DisplayName.Value, StringComparison.InvariantCultureIgnoreCase) == -1)
				return false;
			if (!string.IsNullOrEmpty(FirstName.Value) && value.FirstName.Value.IndexOf(FirstName.Value, StringComparison.InvariantCultureIgnoreCase) == -1)
				return false;
			if (!string.IsNullOrEmpty(LastName.Value) && value.LastName.Value.IndexOf(LastName.Value, StringComparison.InvariantCultureIgnoreCase) == -1)
				return false;
			return true;
		}

		/// <summary>
		/// All three fields share this callback, so an edit to any one of them raises the same
		/// change notification.
		/// </summary>
		private void ValueChanged(object sender, EventArgs e)
		{
			OnChanged();
		}

		#endregion Methods
	}
}
