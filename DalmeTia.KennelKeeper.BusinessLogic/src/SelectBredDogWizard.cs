/*
 * Offers to pick a dog already in the data file as bred by the person, or replaces itself with a
 * wizard that adds a new dog. The choice list's filter also leaves out the extra dogs given to the
 * constructor.
 */
using System;
using System.Globalization;
using DalmeTia.KennelKeeper.DataModel;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
    /// <summary>
    /// Picks a dog already in the data file as bred by the person, or hands over to a wizard that
    /// creates one.
    /// </summary>
    public class SelectBredDogWizard : SelectRelatedDogWizard<Person>
    {
        private Dog[] _otherExclusions;

        public SelectBredDogWizard(Person parent, params Dog[] otherExclusions)
            : base(parent, "Is the bred dog already in Kennel Keeper?")
        {
            // Kept for the filter, which is built only when the choose step is created.
            _otherExclusions = otherExclusions;
        }

        public override string OutlineText
        {
            get { return "Add a bred dog"; }
        }

        protected override ChooseChildDogWizardStep<Person> CreateChooseChildDogWizardStep()
        {
            // The title, the filter for this person with the extra exclusions, and one tip
            // together form the choose step.
            return new ChooseChildDogWizardStep<Person>(ChooseStepTitle(), new BredDogFilterSettings(this.Entity, _otherExclusions), ChooseFromListWizardStep.CreateChooseItemFromListTip("bred dog", false, true));
        }

        protected string ChooseStepTitle()
        {
            // The person's display name is read when the step is built, giving for example "Choose
            // dog bred by Ann Lee".
            return String.Format(CultureInfo.InvariantCulture, "Choose dog bred by {0}", Entity.DisplayName.Value);
        }

        public override Wizard GetReplacementWizard()
        {
            // Each call builds a new add wizard with fixed arguments.
            return new AddRelatedDogWizard(null, "Add a bred dog", false);
        }
    }
}
