/*
 * Builds the confirmation page shown before a dog category is deleted, displaying the category's
 * name and description.
 */
using DalmeTia.KennelKeeper.DataModel;

using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.Binding.Controls;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
    public class DeleteCategoryWizardStep : EntityWizardStep< DogCategory >
    {
        public DeleteCategoryWizardStep( DogCategory category )
            : base( category )
        {
        }
        
        public override string Title
        {
            get
            {
                return "Confirm category deletion";
            }
        }
        
        /// <summary>
        /// Each call creates a new body and binds its two text boxes directly to the Name and
        /// Description fields of the category passed to the constructor.
        /// </summary>
        public override WizardBody GetWizardBody()
        {
            DeleteCategoryWizardBody wizardBody = new DeleteCategoryWizardBody();
            
            wizardBody.NameLabeledBindableTextBox.Bind( new LabeledBindableTextBoxSettings( Entity.Name ) );
            wizardBody.DescriptionLabeledBindableTextBox.Bind( new LabeledBindableTextBoxSettings( Entity.Description ) );
            
            return wizardBody;
        }
    }
}
