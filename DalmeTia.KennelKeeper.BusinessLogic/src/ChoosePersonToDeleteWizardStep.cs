/*
 * Person picker for deletion: the general person-choosing step with default person filter settings
 * and no add link.
 */
using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.Binding.Controls;
using DalmeTia.KennelKeeper.DataModel;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
    public class ChoosePersonToDeleteWizardStep : ChoosePersonWizardStep
    {
        public ChoosePersonToDeleteWizardStep(string title, BindableField<Person> selectedPerson, params Tip[] tips)
            :
            base(title, selectedPerson, new PersonFilterSettings(), tips)
        {            
        }

        /// <summary>
        /// Hidden because this step only picks an existing person to delete.
        /// </summary>
        protected override bool HideAddLinkLabel
        {
            get
            {
                return true;
            }
        }
    }
}
