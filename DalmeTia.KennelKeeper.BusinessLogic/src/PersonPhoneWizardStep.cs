/*
 * Supplies a wizard step for entering a person's phone numbers. Its body binds five text boxes
 * (home, work, fax, cell and pager) to the matching fields of the person entity passed to the
 * constructor.
 */
using DalmeTia.KennelKeeper.Binding.Controls;
using DalmeTia.KennelKeeper.DataModel;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
	public sealed class PersonPhoneWizardStep : EntityWizardStep<Person>
	{
		public override DalmeTia.KennelKeeper.BusinessLogic.WizardBody GetWizardBody()
		{
			// Each call builds a fresh body. Every box is bound to settings that wrap the person's
			// own field rather than a value copied out of it.
			PersonPhoneWizardBody personPhoneWizardBody = new PersonPhoneWizardBody();
			personPhoneWizardBody.HomePhoneLabeledBindableTextBox.Bind(new LabeledBindableTextBoxSettings(Entity.HomePhone));
			personPhoneWizardBody.WorkPhoneLabeledBindableTextBox.Bind(new LabeledBindableTextBoxSettings(Entity.WorkPhone));
			personPhoneWizardBody.FaxLabeledBindableTextBox.Bind(new LabeledBindableTextBoxSettings(Entity.Fax));
			personPhoneWizardBody.CellLabeledBindableTextBox.Bind(new LabeledBindableTextBoxSettings(Entity.Cell));
			personPhoneWizardBody.PagerLabeledBindableTextBox.Bind(new LabeledBindableTextBoxSettings(Entity.Pager));
			return personPhoneWizardBody;
		}

		public PersonPhoneWizardStep(Person person)
			: base(person)
		{
		}
		public override string Title
		{
			get
			{
				return "Enter the person's phone numbers";
			}
		}
	}
}
