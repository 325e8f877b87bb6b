using DalmeTia.KennelKeeper.DataModel;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
    /// <summary>
    /// Adds (no argument) or edits a category from the categories list: its information, then the
    /// dogs in it.
    /// </summary>
    public sealed class CategoryWizardParentWizard : EntityParentWizard<DogCategory>
    {
        public CategoryWizardParentWizard()
            : this(DataStore.DogCategories.CreateEntity())
        {
        }

        public CategoryWizardParentWizard(DogCategory dogCategory)
            : base(dogCategory)
        {
            Children.Add(new CategoryWizard(Entity));
            Children.Add(new DogsInCategoryChildListWizard(Entity));
        }

        public override string OutlineText
        {
            get { return "Category"; }
        }
    }
}
