/*
 * Supplies the wizard step for a person's address. Address and zip or postal code are plain text
 * boxes bound to the entity. The city, state or province and country combo boxes are bound to the
 * entity's fields, and their lists come from that same field on every person in DataStore.People,
 * so values already entered for other people can be picked again.
 */
using System;
using System.Collections.Generic;

using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.Binding.Controls;
using DalmeTia.KennelKeeper.DataModel;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
	public sealed class PersonAddressWizardStep : EntityWizardStep<Person>
	{
		public PersonAddressWizardStep(Person person)
			: base(person)
		{
		}

		public override string Title
		{
			get { return "Enter the person's address"; }
		}

		public override WizardBody GetWizardBody()
		{
			// Each call builds a new body with new bindings.
			PersonAddressWizardBody wizardBody = new PersonAddressWizardBody();

			wizardBody.AddressLabeledBindableTextBox.Bind(
				new LabeledBindableTextBoxSettings
					(Entity.Address));
			// Each person entry maps to one combo item holding that person's City value, and the
			// selection is bound to Entity.City.
			wizardBody.CityLabeledBindableComboBox.Bind(
				new LabeledBindableComboBoxSettings(
					new BindableComboBoxSettings(new BindableDictionaryComboBoxList<Guid, Person>(
						DataStore.People.Entities,
						true,
						delegate(KeyValuePair<Guid, Person> keyValuePair)
						{
							return new BindableComboBoxItem(keyValuePair.Value.City.Value);
						}),
					Entity.City)));
			// Same pattern as City, with items built from StateProvince.
			wizardBody.StateProvinceLabeledBindableComboBox.Bind(
				new LabeledBindableComboBoxSettings(
					new BindableComboBoxSettings(new BindableDictionaryComboBoxList<Guid, Person>(
						DataStore.People.Entities,
						true,
						delegate(KeyValuePair<Guid, Person> keyValuePair)
						{
							return new BindableComboBoxItem(keyValuePair.Value.StateProvince.Value);
						}),
					Entity.StateProvince)));
			wizardBody.ZipPostalCodeLabeledBindableTextBox.Bind(
				new LabeledBindableTextBoxSettings
					(Entity.ZipPostalCode));
			// Same pattern as City, with items built from Country.
			wizardBody.CountryLabeledBindableComboBox.Bind(
				new LabeledBindableComboBoxSettings(
					new BindableComboBoxSettings(new BindableDictionaryComboBoxList<Guid, Person>(
						DataStore.People.Entities,
						true,
						delegate(KeyValuePair<Guid, Person> keyValuePair)
						{
							return new BindableComboBoxItem(keyValuePair.Value.Country.Value);
						}),
					Entity.Country)));

			return wizardBody;
		}
	}
}
