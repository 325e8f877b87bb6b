using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.DataModel;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
    /// <summary>
    /// Single-step wizard that edits the kennel information record of the data file.
    /// </summary>
    public sealed class EditKennelInformationWizard : EntityLeafWizard<KennelInformation>
    {
        private CalculatedBindableField<bool> _isValid;

        public EditKennelInformationWizard()
            : base(DataStore.KennelInformation)
        {
        }

        public override IWizardStep GetFirstStep()
        {
            return new EditKennelInformationWizardStep(Entity);
        }

        public override string OutlineText
        {
            get { return "Kennel Information"; }
        }

        /// <summary>
        /// As the step: the kennel name cannot be blank, so Finish is held back too.
        /// </summary>
        public override BindableField<bool> IsValid
        {
            get
            {
                if (_isValid == null)
                {
                    _isValid = new CalculatedBindableField<bool>(delegate()
                    {
                        return !StringUtility.StringIsBlank(Entity.KennelName.Value);
                    }, Entity.KennelName);
                }
                return _isValid;
            }
        }
    }
}
