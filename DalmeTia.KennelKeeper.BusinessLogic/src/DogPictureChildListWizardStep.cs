using DalmeTia.KennelKeeper.DataModel;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
    /// <summary>
    /// Lists the pictures of a dog; each is a DogPicture link with its own copy of the picture.
    /// </summary>
    public sealed class DogPictureChildListWizardStep : PictureChildListWizardStep<Dog, DogPicture>
    {
        public DogPictureChildListWizardStep(Dog entity, params DogPicture[] unremovableChildren)
            : base(entity, unremovableChildren)
        {
        }

        public override string Title
        {
            get { return "Enter pictures of this dog"; }
        }

        protected override MultiRelationship<Dog, DogPicture> Children
        {
            get { return Entity.DogPictures; }
        }

        protected override IRelationship<DogPicture, Dog> GetChildRelationshipType(DogPicture child)
        {
            return child.Dog;
        }
    }
}
