using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.DataModel;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
    /// <summary>
    /// Single-step wizard that edits a dog category's name and description.
    /// </summary>
    public sealed class DogCategoryNameDescriptionWizard : EntityLeafWizard<DogCategory>
    {
        private CalculatedBindableField<bool> _isValid;

        public DogCategoryNameDescriptionWizard(DogCategory dogCategory)
            : base(dogCategory)
        {
        }

        public override IWizardStep GetFirstStep()
        {
            return new DogCategoryNameDescriptionWizardStep(Entity);
        }

        public override string OutlineText
        {
            get { return "Category Information"; }
        }

        /// <summary>
        /// The step's rule, so that Finish is held back too: a name that is not blank and that no
        /// other category has.
        /// </summary>
        public override BindableField<bool> IsValid
        {
            get
            {
                if (_isValid == null)
                {
                    _isValid = new CalculatedBindableField<bool>(delegate()
                    {
                        if (StringUtility.StringIsBlank(Entity.Name.Value))
                        {
                            return false;
                        }
                        foreach (DogCategory dogCategory in DataStore.DogCategories.Entities.Values)
                        {
                            if (dogCategory != Entity && dogCategory.Name.Value == Entity.Name.Value)
                            {
                                return false;
                            }
                        }
                        return true;
                    }, DataStore.DogCategories);
                }
                return _isValid;
            }
        }
    }
}
