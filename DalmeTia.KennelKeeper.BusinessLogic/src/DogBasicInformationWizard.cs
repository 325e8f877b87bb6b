using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.DataModel;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
    /// <summary>
    /// Single-step wizard for a dog's name, gender, dates, description and website flag.
    /// </summary>
    public sealed class DogBasicInformationWizard : EntityLeafWizard<Dog>
    {
        private bool _isNewDog;
        private BindableField<bool> _isValid;

        public DogBasicInformationWizard(Dog dog, bool isNewDog)
            : base(dog)
        {
            _isNewDog = isNewDog;
        }

        public override IWizardStep GetFirstStep()
        {
            return new DogBasicInformationWizardStep(Entity, _isNewDog);
        }

        public override string OutlineText
        {
            get { return "Basic Information"; }
        }

        /// <summary>
        /// The step's rule (a gender and a registered name no other dog has), taken from a step of
        /// its own, since the wizard is also checked while another leaf is active.
        /// </summary>
        public override BindableField<bool> IsValid
        {
            get
            {
                if (_isValid == null)
                {
                    _isValid = new DogBasicInformationWizardStep(Entity, _isNewDog).IsValid;
                }
                return _isValid;
            }
        }
    }
}
