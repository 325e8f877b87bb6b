/*
 * Configures the picture-selection wizard for choosing a picture to embed in HTML. It supplies the
 * outline text, a choose step with default PictureFilterSettings and a single list tip, and an
 * AddRelatedPictureWizard as the replacement.
 */
using DalmeTia.KennelKeeper.DataModel;

using DalmeTia.KennelKeeper.Binding;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
    public class SelectPictureForHtmlWizard< TParent > : SelectRelatedPictureWizard< TParent >
        where TParent : Entity< TParent >, new()
    {
        public SelectPictureForHtmlWizard( TParent parent )
            : base( parent )
        {
        }
        
        public override string OutlineText
        {
            get
            {
                return "Select the picture to embed";
            }
        }
        
        protected override ChooseChildPictureWizardStep< TParent > CreateChooseChildPictureWizardStep()
        {
            return
                new ChooseChildPictureWizardStep< TParent >
                    (
                        "Choose the picture to embed",
                        new PictureFilterSettings(),
                        new Tip[] { ChooseFromListWizardStep.CreateChooseItemFromListTip( "picture", false, true ) }
                    );
        }
        
        /// <summary>
        /// Reached when the first step's option for a picture not already in KennelKeeper makes
        /// NextClicked request a replacement wizard.
        /// </summary>
        public override Wizard GetReplacementWizard()
        {
            return new AddRelatedPictureWizard();
        }
    }
}
