/*
 * Wraps the person's address step as a one-step leaf wizard shown as "Address" in the outline.
 */
using DalmeTia.KennelKeeper.DataModel;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
    /// <summary>
    /// Single-step wizard that edits only the person's address.
    /// </summary>
    public sealed class PersonAddressWizard : EntityLeafWizard<Person>
    {
        public PersonAddressWizard(Person person)
            : base(person)
        {
        }

        public override IWizardStep GetFirstStep()
        {
            // Each call builds a new step for the same person.
            return new PersonAddressWizardStep(Entity);
        }

        public override string OutlineText
        {
            get { return "Address"; }
        }
    }
}
