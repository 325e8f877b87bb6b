/*
 * Links a dog the person owns. The wizard first asks whether the dog is already recorded, and if
 * so it shows a dog list filtered through OwnedDogFilterSettings, built from this person and any
 * extra excluded dogs.
 */
using System;
using DalmeTia.KennelKeeper.DataModel;
using DalmeTia.KennelKeeper.Binding;
using System.Globalization;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
	public class SelectOwnedDogWizard : SelectRelatedDogWizard<Person>
	{
		private Dog[] _otherExclusions;

		public SelectOwnedDogWizard (Person parent, params Dog[] otherExclusions)
			: base(parent, "Is the owned dog already in Kennel Keeper?")
		{
			_otherExclusions = otherExclusions;
		}

		public override string OutlineText
		{
			get { return "Add an owned dog"; }
		}

		protected override ChooseChildDogWizardStep<Person> CreateChooseChildDogWizardStep ()
		{
			return new ChooseChildDogWizardStep<Person>(ChooseStepTitle(), new OwnedDogFilterSettings(this.Entity, _otherExclusions), ChooseFromListWizardStep.CreateChooseItemFromListTip("owned dog", true, true));
		}

		protected string ChooseStepTitle ()
		{
			return String.Format(System.Globalization.CultureInfo.InvariantCulture, "Choose dog owned by {0}", Entity.DisplayName.Value);
		}

		public override Wizard GetReplacementWizard ()
		{
			return new AddRelatedDogWizard(null, "Add an owned dog", false);
		}
	}

}
