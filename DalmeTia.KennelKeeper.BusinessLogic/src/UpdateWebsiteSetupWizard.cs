using DalmeTia.KennelKeeper.Binding;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
    /// <summary>
    /// First part of "Update the website": a single preparation step whose Next replaces this
    /// wizard with the progress wizard that generates and uploads the site.
    /// </summary>
    public sealed class UpdateWebsiteSetupWizard : LeafWizard
    {
        private BindableField< bool > _isValid;

        public UpdateWebsiteSetupWizard()
        {
        }

        public override IWizardStep GetFirstStep()
        {
            return new UpdateWebsiteSetupWizardStep();
        }

        public override string OutlineText
        {
            get
            {
                return "Update the website";
            }
        }

        public override bool HasNextStep
        {
            get
            {
                return true;
            }
        }

        public override NextClickedResult NextClicked()
        {
            return NextClickedResult.ReplacementWizard;
        }

        public override Wizard GetReplacementWizard()
        {
            return new UpdateWebsiteProgressWizard();
        }

        public override BindableField< bool > IsValid
        {
            get
            {
                // Fixed at false: nothing is done until Next, so this wizard itself never finishes.
                if ( _isValid == null )
                    _isValid = new BindableField< bool >( false );

                return _isValid;
            }
        }
    }
}
