using DalmeTia.KennelKeeper.DataModel;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
    /// <summary>
    /// Edits an existing dog category: its name and description, then the dogs in it.
    /// </summary>
    public sealed class EditDogCategoryWizard : EntityParentWizard<DogCategory>
    {
        public EditDogCategoryWizard(DogCategory dogCategory)
            : base(dogCategory)
        {
            Children.Add(new DogCategoryNameDescriptionWizard(Entity));
            Children.Add(new DogsInCategoryChildListWizard(Entity));
        }

        public override string OutlineText
        {
            get { return "Edit a dog category"; }
        }

        public DogCategory DogCategory
        {
            get { return Entity; }
        }
    }
}
