using DalmeTia.KennelKeeper.DataModel;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
    /// <summary>
    /// Creates a new dog category: its name and description, then optionally the dogs in it.
    /// </summary>
    public sealed class AddDogCategoryWizard : EntityParentWizard<DogCategory>
    {
        public AddDogCategoryWizard()
            : this(true)
        {
        }

        /// <summary>
        /// Without the member list only the name and description are asked for, e.g. when the
        /// category is created for the dog being edited.
        /// </summary>
        public AddDogCategoryWizard(bool includeDogsInCategory)
            : base(DataStore.DogCategories.CreateEntity())
        {
            Children.Add(new DogCategoryNameDescriptionWizard(Entity));
            if (includeDogsInCategory)
            {
                Children.Add(new DogsInCategoryChildListWizard(Entity));
            }
        }

        public override string OutlineText
        {
            get { return "Add a dog category"; }
        }

        public DogCategory DogCategory
        {
            get { return Entity; }
        }
    }
}
