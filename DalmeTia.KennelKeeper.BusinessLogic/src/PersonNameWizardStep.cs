/*
 * Wizard step for editing a person's title, first, last and display names. It keeps the display
 * name in step with "first last" until the user types a name of their own. Validity and the error
 * message both require a non-blank display name that no other person in DataStore.People uses. The
 * two checks are kept separately, in IsValid and in the display-name field's message delegate.
 */
using System;
using System.Collections.Generic;
using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.Binding.Controls;
using DalmeTia.KennelKeeper.DataModel;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
	public sealed class PersonNameWizardStep : EntityWizardStep<Person>
	{
		public PersonNameWizardStep(Person person)
			: base(person)
		{
			AfterConstruction();
		}

		public override BindableField<bool> IsValid
		{
			get
			{
				// Built lazily and cached in _isValid, so repeated reads share one calculated
				// field. DataStore.People is also passed to that field.
				if (_isValid == null)
				{
					_isValid = new CalculatedBindableField<bool>(
						delegate()
						{
							// Invalid when the display name is blank, or when another
							// person already uses it.
							if (StringUtility.StringIsBlank(Entity.DisplayName.Value))
							{
								return false;
							}

                            foreach (Person person in DataStore.People.Entities.Values)
                            {
                                // The reference check skips the person being edited, so it does
                                // not clash with its own stored name. Comparison uses ==, so it is
                                // case-sensitive.
                                if (!ReferenceEquals(person, Entity) && person.DisplayName.Value == Entity.DisplayName.Value)
								{
									return false;
								}
                            }

                            return true;
						},
						DataStore.People);
				}
				return _isValid;
			}
		}

		public override string Title
		{
			get { return "Enter the person's name information"; }
		}

		public override WizardBody GetWizardBody()
		{
			PersonNameWizardBody body = new PersonNameWizardBody();

			#region Title
			body.TitleLabeledBindableComboBox.Bind(
				new LabeledBindableComboBoxSettings(
					new BindableComboBoxSettings(
						new BindableDictionaryComboBoxList<Guid, Person>(
							DataStore.People.Entities,
							true,
							delegate(KeyValuePair<Guid, Person> keyValuePair)
							{
								// The combo offers the titles already used by existing people.
								// Entity.Title receives the choice.
								return new BindableComboBoxItem(keyValuePair.Value.Title.Value);
							}
						),
						Entity.Title
					)
				)
			);
			#endregion Title

			#region First name
			body.FirstNameLabeledBindableTextBox.Bind(
				new LabeledBindableTextBoxSettings(
					Entity.FirstName
				)
			);
			#endregion First name

			#region Last name
			body.LastNameLabeledBindableTextBox.Bind(
				new LabeledBindableTextBoxSettings(
					Entity.LastName
				)
			);
			#endregion Last name

			#region Display name
			body.DisplayNameLabeledBindableTextBox.Bind(
				new LabeledBindableTextBoxSettings(
					Entity.DisplayName,
					new CalculatedBindableField<string>(
						delegate()
						{
							if (StringUtility.StringIsBlank(Entity.DisplayName.Value))
							{
								return "Display name cannot be blank.";
							}

                            foreach (Person person in DataStore.People.Entities.Values)
                            {
                                if (!ReferenceEquals(person, Entity) && person.DisplayName.Value == Entity.DisplayName.Value)
								{
									return "There is already a person with this display name.";
								}
                            }

                            // An empty string means there is no error to show.
                            return string.Empty;
						},
						DataStore.People
					)
				)
			);
			#endregion Display name

			return body;
		}

		private void AfterConstruction()
		{
			// Auto-computation starts on when the display name is null, empty, or already equals
			// the computed form. For example, "Ann"/"Lee" with display name "Ann Lee" stays
			// automatic.
			_computeDisplayName =
				Entity.DisplayName.Value == null ||
				Entity.DisplayName.Value.Length == 0 ||
				Entity.DisplayName.Value == ComputeDisplayName(Entity.FirstName.Value, Entity.LastName.Value);

			Entity.FirstName.ValueChanged += Name_ValueChanged;
			Entity.LastName.ValueChanged += Name_ValueChanged;

			Entity.DisplayName.ValueChanged += DisplayName_ValueChanged;
		}

		/// <summary>
		/// Examples: ("Ann","Lee") gives "Ann Lee", ("","Lee") gives "Lee", ("Ann",null) gives
		/// "Ann". When the first name is empty, lastName is returned as is, even if it is null.
		/// </summary>
		private static string ComputeDisplayName(string firstName, string lastName)
		{
			if (string.IsNullOrEmpty(firstName))
			{
				return lastName;
			}
			else if (string.IsNullOrEmpty(lastName))
			{
				return firstName;
			}
			else
			{
				return firstName + " " + lastName;
			}
		}

		private void Name_ValueChanged(object sender, EventArgs e)
		{
			// When auto-computation is off, a custom display name the user typed survives later
			// edits to the first and last names.
			if (_computeDisplayName)
			{
				Entity.DisplayName.Value = ComputeDisplayName(Entity.FirstName.Value, Entity.LastName.Value);
			}
		}

		private void DisplayName_ValueChanged(object sender, EventArgs e)
		{
			// Re-evaluated on every display-name change. Typing "Annie" for "Ann"/"Lee" turns
			// auto-updates off, and clearing the field turns them back on.
			_computeDisplayName =
				Entity.DisplayName.Value == null ||
				Entity.DisplayName.Value.Length == 0 ||
				Entity.DisplayName.Value == ComputeDisplayName(Entity.FirstName.Value, Entity.LastName.Value);
		}

		#region Private fields

		bool _computeDisplayName;
		#endregion Private fields

		#region Cache the IsValid instance

		CalculatedBindableField<bool> _isValid;
		#endregion Cache the IsValid instance
	}
}
