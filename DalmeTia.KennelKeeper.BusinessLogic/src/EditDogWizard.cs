/*
 * Edits an existing dog through eight child wizards, all added in the constructor and all working
 * on the same dog entity. The outline text follows the dog's display name as its name parts
 * change.
 */
using System;
using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.DataModel;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
    /// <summary>
    /// Edits a dog through the same children as AddDogWizard; the gender stays editable.
    /// </summary>
    public sealed class EditDogWizard : EntityParentWizard<Dog>
    {
        public EditDogWizard(Dog dog)
            : base(dog)
        {
            Children.Add(new DogBasicInformationWizard(Entity, false));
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
                // A new calculated field is built on each read. It depends on Prefix,
                // RegisteredName and Suffix, and shows "Edit a Dog" while the registered name is
                // null or empty.
                return new CalculatedBindableField<string>(delegate()
                {
                    return String.IsNullOrEmpty(Entity.RegisteredName.Value) ? "Edit a Dog" : Entity.GetDisplayName();
                }, Entity.Prefix, Entity.RegisteredName, Entity.Suffix);
            }
        }

        public Dog Dog
        {
            get { return Entity; }
        }
    }
}
