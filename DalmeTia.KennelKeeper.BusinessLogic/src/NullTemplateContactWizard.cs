/*
 * Chooses the page for a contact wizard step: the preview of the person passed in, except for
 * three dog-related wizards.
 */
using DalmeTia.KennelKeeper.DataModel;


namespace DalmeTia.KennelKeeper.BusinessLogic
{
    public class NullTemplateContactWizard : IWizardHandler
    {
        private Person _p;

        public NullTemplateContactWizard(Person p)
        {
            _p = p;
        }

        public IPageHandler ProcessLeafWizard(ILeafWizard CurrentActiveLeafWizard)
        {
            // The type comparison is exact, so subclasses of these wizards still get the person
            // preview. The three listed types get null instead of a handler.
            if (CurrentActiveLeafWizard.GetType() == typeof(SelectOwnedDogWizard) ||
                CurrentActiveLeafWizard.GetType() == typeof(SelectBredDogWizard) ||
                CurrentActiveLeafWizard.GetType() == typeof(RelatedDogNameAndGenderWizard))
                return null;
            else
                return new AddPersonWizardHandler(_p);
        }    
    }
}
