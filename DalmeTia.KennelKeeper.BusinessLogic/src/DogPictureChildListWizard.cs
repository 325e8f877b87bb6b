/*
 * Specializes the picture child-list flow for a dog's pictures. It supplies the dog's picture
 * relationship, the first list step, a dog picture-selection wizard for new pictures, and the
 * choose step. That step's filter leaves out the pictures behind OtherExclusions.
 */
using System;
using System.Globalization;
using DalmeTia.KennelKeeper.DataModel;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
    public sealed class DogPictureChildListWizard : PictureChildListWizard<Dog, DogPicture>
    {
        public DogPictureChildListWizard(Dog entity, DogPicture[] unremovableChildren, params DogPicture[] otherExclusions) : base(entity, unremovableChildren, otherExclusions)
        {
        }

        public override string OutlineText
        {
            get { return "Pictures"; }
        }

        protected override MultiRelationship<Dog, DogPicture> Children
        {
            get { return Entity.DogPictures; }
        }

        public override IWizardStep GetFirstStep()
        {
            return new DogPictureChildListWizardStep(Entity, UnremovableChildren);
        }

        protected override DogPicture CreateAndRelatePictureLink(Picture picture)
        {
            // Starts the link's edited data and thumbnail as copies of the source picture's
            // values, then relates the link to both the dog and the picture.
            DogPicture dp = DataStore.DogPictures.CreateEntity();
            dp.EditedFileData.Value = picture.OriginalFileData.Value;
            dp.ThumbnailData.Value = picture.ThumbnailData.Value;
            dp.Dog.Relate(Entity.DogPictures);
            dp.Picture.Relate(picture.PictureDogPictures);
            return dp;
        }

        protected override string ChooseStepTitle()
        {
            // The title uses the dog's display name, e.g. 'Choose picture of Rex'.
            return string.Format(CultureInfo.InvariantCulture, "Choose picture of {0}", Entity.GetDisplayName());
        }

        public override Wizard GetNewWizard()
        {
            return new SelectDogPictureWizard(Entity, new Picture[0]);
        }

        protected override ChooseChildPictureWizardStep<Dog> CreateChooseChildPictureWizardStep()
        {
            // OtherExclusions holds link objects, so each is mapped to its underlying Picture
            // through Picture.Child before filtering.
            return new ChooseChildPictureWizardStep<Dog>(ChooseStepTitle(), 
                new DogPictureFilterSettings(Entity, Array.ConvertAll<DogPicture, Picture>(OtherExclusions, delegate(DogPicture input) { return input.Picture.Child; })), 
                ChooseFromListWizardStep.CreateChooseItemFromListTip("picture", false, false)
                );
        }
    }
}
