/*
 * A leaf wizard over a Person whose flow starts at a PersonMiscWizardStep built on the same
 * entity, with a fixed outline label.
 */
using DalmeTia.KennelKeeper.DataModel;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
    public sealed class PersonMiscWizard : EntityLeafWizard<Person>
    {
        public PersonMiscWizard(Person person)
            : base(person)
        {
        }

        public override IWizardStep GetFirstStep()
        {
            return new PersonMiscWizardStep(Entity);
        }

        public override string OutlineText
        {
            get { return "Misc"; }
        }
    }
}
