using System;
using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.DataModel;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
    /// <summary>
    /// Creates a dog: basic information, category, sire, dam, offspring, breeders, then pictures.
    /// </summary>
    public sealed class AddDogWizard : EntityParentWizard<Dog>
    {
        /// <summary>
        /// The dog is created in the data store when the wizard is constructed, inside the version
        /// ShowWizard has begun, so cancelling rolls it back.
        /// </summary>
        public AddDogWizard()
            : base(DataStore.Dogs.CreateEntity())
        {
            Children.Add(new DogBasicInformationWizard(Entity, true));
            Children.Add(new DogDogCategoryWizard(Entity));
            Children.Add(new DogParentWizard(Entity, ParentType.Sire, true));
            Children.Add(new DogParentWizard(Entity, ParentType.Dam, true));
            Children.Add(new OffspringChildListWizard(Entity, null));
            Children.Add(new OwnerChildListWizard(Entity, null));
            Children.Add(new BreederChildListWizard(Entity, null));
            Children.Add(new DogPictureChildListWizard(Entity, null));
        }

        public override IBindableField<string> BindableOutlineText
        {
            get
            {
                // Follows the name as it is typed; the generic title stands while it is empty.
                return new CalculatedBindableField<string>(delegate()
                {
                    return String.IsNullOrEmpty(Entity.RegisteredName.Value) ? "Add a Dog" : Entity.GetDisplayName();
                }, Entity.Prefix, Entity.RegisteredName, Entity.Suffix);
            }
        }

        public Dog Dog
        {
            get { return Entity; }
        }
    }
}
