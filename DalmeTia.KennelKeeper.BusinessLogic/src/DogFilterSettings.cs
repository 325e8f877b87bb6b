/*
 * Keeps the dog list's filter criteria as bindable fields and decides, dog by dog, whether each
 * one passes. Every field is created on first access with ValueChanged as its change handler, so
 * an edit through any of the combo box, text box or date picker settings exposed here ends in
 * OnChanged. ValueMatchesFilter reads the current field values and rejects a dog at the first
 * criterion it fails. The starting gender and upper birth-date bound come from the constructor and
 * are read only when those two fields are first created.
 */
using System;
using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.Binding.Controls;
using DalmeTia.KennelKeeper.DataModel;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
	public class DogFilterSettings : FilterSettings<Dog>
	{
		private LabeledBindableComboBoxSettings _prefixLabeledBindableComboBoxSettings;

		/// <summary>
		/// Built once and cached, so every caller gets the same settings bound to the same private
		/// Prefix field; the choices come from the Prefix values of the dogs in
		/// DataStore.Dogs.Entities.
		/// </summary>
		public LabeledBindableComboBoxSettings PrefixLabeledBindableComboBoxSettings => _prefixLabeledBindableComboBoxSettings ?? (
            _prefixLabeledBindableComboBoxSettings =
                new LabeledBindableComboBoxSettings(
                    new BindableComboBoxSettings(
                        new BindableDictionaryComboBoxList<Guid,Dog>(
                            DataStore.Dogs.Entities,
                            true, keyValuePair => new BindableComboBoxItem(keyValuePair.Value.Prefix.Value)), Prefix)));

		private LabeledBindableTextBoxSettings _registeredNameLabeledBindableTextBoxSettings;

		public LabeledBindableTextBoxSettings RegisteredNameLabeledBindableTextBoxSettings => _registeredNameLabeledBindableTextBoxSettings ?? (
            _registeredNameLabeledBindableTextBoxSettings =
                new LabeledBindableTextBoxSettings(RegisteredName));

		private LabeledBindableComboBoxSettings _suffixLabeledBindableComboBoxSettings;

		/// <summary>
		/// Same pattern as the prefix combo box, but it lists each dog's Suffix and is bound to
		/// Suffix.
		/// </summary>
		public LabeledBindableComboBoxSettings SuffixLabeledBindableComboBoxSettings => _suffixLabeledBindableComboBoxSettings ?? (
            _suffixLabeledBindableComboBoxSettings =
                new LabeledBindableComboBoxSettings(
                    new BindableComboBoxSettings(
                        new BindableDictionaryComboBoxList<Guid, Dog>(
                            DataStore.Dogs.Entities,
                            true, keyValuePair => new BindableComboBoxItem(keyValuePair.Value.Suffix.Value)), Suffix)));

		private LabeledBindableComboBoxSettings _genderLabeledBindableComboBoxSettings;

		public LabeledBindableComboBoxSettings GenderLabeledBindableComboBoxSettings => _genderLabeledBindableComboBoxSettings ?? (
            _genderLabeledBindableComboBoxSettings =
                new LabeledBindableComboBoxSettings(
                    new BindableComboBoxSettings(
                        new EnumComboBoxList<Dog.DogGender>(true), Gender)));

		public BindableField<Dog.DogGender?> Gender
		{
			get
			{
			    // ReSharper disable once ConvertIfStatementToNullCoalescingExpression
			    if (_gender == null)
			    {
			        // Seeded from the constructor's gender; null leaves the gender criterion off
			        // until a value is chosen.
			        _gender = new BindableField<Dog.DogGender?>(_initialGender, null, ValueChanged);
			    }
			    return _gender;
			}
		}

		private BindableField<DateTime?> _dateOfBirthAfter;
		
		private BindableField<DateTime?> _dateOfBirthBefore;

		public BindableField<DateTime?> DateOfBirthBefore
		{
			get
			{
			    // ReSharper disable once ConvertIfStatementToNullCoalescingExpression
			    if (_dateOfBirthBefore == null)
			    {
			        // Seeded from the constructor's date; null leaves the upper bound off.
			        _dateOfBirthBefore = new BindableField<DateTime?>(_initialDateOfBirthBefore, null, ValueChanged);
			    }
			    return _dateOfBirthBefore;
			}
		}

		private LabeledBindableDatePickerSettings _dateOfBirthAfterLabeledBindableDatePickerSettings;

		public LabeledBindableDatePickerSettings DateOfBirthAfterLabeledBindableDatePickerSettings => _dateOfBirthAfterLabeledBindableDatePickerSettings ?? (
            _dateOfBirthAfterLabeledBindableDatePickerSettings =
                new LabeledBindableDatePickerSettings(DateOfBirthAfter));

		private LabeledBindableDatePickerSettings _dateOfBirthBeforeLabeledBindableDatePickerSettings;

		public LabeledBindableDatePickerSettings DateOfBirthBeforeLabeledBindableDatePickerSettings => _dateOfBirthBeforeLabeledBindableDatePickerSettings ?? (
            _dateOfBirthBeforeLabeledBindableDatePickerSettings = new LabeledBindableDatePickerSettings(
                DateOfBirthBefore));

		/// <summary>
		/// With no gender, no upper bound and empty text fields, every criterion is skipped and
		/// every dog passes.
		/// </summary>
		public DogFilterSettings() : this(null, null)
		{
		}

		public DogFilterSettings(Dog.DogGender? gender, DateTime? dateOfBirthBefore)
		{
		    _initialGender = gender;
		    _initialDateOfBirthBefore = dateOfBirthBefore;
		}

		/// <summary>
		/// An unset criterion, meaning empty text or a null value, is skipped rather than failed.
		/// </summary>
		public override bool ValueMatchesFilter(Dog value)
		{
			// Text criteria are case-insensitive substring tests: a Prefix filter of "rid" matches
			// a dog prefix of "Ridgeway" because IndexOf finds it at position 0.
			if (!string.IsNullOrEmpty(Prefix.Value)
			    && value.Prefix.Value.IndexOf(Prefix.Value, StringComparison.InvariantCultureIgnoreCase) == -1)
			{
			    return false;
			}

		    if (!string.IsNullOrEmpty(RegisteredName.Value)
			    && value.RegisteredName.Value.IndexOf(RegisteredName.Value, StringComparison.InvariantCultureIgnoreCase) ==
			    -1)
		    {
		        return false;
		    }

		    if (!string.IsNullOrEmpty(Suffix.Value) &&
			    value.Suffix.Value.IndexOf(Suffix.Value, StringComparison.InvariantCultureIgnoreCase) == -1)
		    {
		        return false;
		    }

		    // A dog with no recorded gender is kept; only a dog whose recorded gender differs from
		    // the chosen one is rejected.
		    if (Gender.Value.HasValue && value.Gender.Value.HasValue && value.Gender.Value != Gender.Value.Value)
		    {
		        return false;
		    }

		    // Both date bounds are inclusive because the comparisons are strict: a dog born on the
		    // bound passes, and a dog born the day before it fails. Dogs without a birth date pass
		    // both tests.
		    if (DateOfBirthAfter.Value.HasValue && value.DateOfBirth.Value.HasValue && value.DateOfBirth.Value < DateOfBirthAfter.Value.Value)
		    {
		        return false;
		    }
			
			if (DateOfBirthBefore.Value.HasValue && value.DateOfBirth.Value.HasValue && value.DateOfBirth.Value > DateOfBirthBefore.Value.Value)
			{
				return false;
			}
			
			return true;
		}

		private BindableField<string> _prefix;

		/// <summary>
		/// Text criteria start as string.Empty, so they are off at first, and they can be reached
		/// only through the control settings above.
		/// </summary>
		private BindableField<string> Prefix => _prefix ?? (_prefix = new BindableField<string>(string.Empty, null, ValueChanged));

		private BindableField<string> _registeredName;

		private BindableField<string> RegisteredName => _registeredName ?? (_registeredName = new BindableField<string>(string.Empty, null, ValueChanged));

		private BindableField<string> _suffix;

		private BindableField<string> Suffix => _suffix ?? (_suffix = new BindableField<string>(string.Empty, null, ValueChanged));

	    /// <summary>
	    /// Unlike DateOfBirthBefore, this lower bound takes no constructor value and always starts
	    /// as null.
	    /// </summary>
	    private BindableField<DateTime?> DateOfBirthAfter => _dateOfBirthAfter ?? (_dateOfBirthAfter =
	        new BindableField<DateTime?>(null, null, ValueChanged));

	    /// <summary>
	    /// Shared handler for every field, forwarding any value change to OnChanged.
	    /// </summary>
	    private void ValueChanged(object sender, EventArgs e)
        {
            OnChanged();
        }

        private readonly Dog.DogGender? _initialGender;

        private readonly DateTime? _initialDateOfBirthBefore;

        private BindableField<Dog.DogGender?> _gender;
    }
}
