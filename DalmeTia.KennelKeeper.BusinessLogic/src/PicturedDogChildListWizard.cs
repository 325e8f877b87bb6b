/*
 * Leaf wizard listing the dogs shown in one picture. Completing an add-dog or select-dog wizard
 * creates a DogPicture link from this picture to that dog and remembers it. The replacement wizard
 * then adjusts that link's picture dimensions.
 */
using System;
using DalmeTia.KennelKeeper.DataModel;

namespace DalmeTia.KennelKeeper.BusinessLogic {
    public class PicturedDogChildListWizard : EntityLeafWizard<Picture> {
        /// <summary>
        /// Stays null until OnNewWizardCompleted has created a link.
        /// </summary>
        private DogPicture _selectedPicture;

        public PicturedDogChildListWizard(Picture entity)
            : base(entity) {
        }

        public override String OutlineText {
            get { return "Pictured Dogs"; }
        }

        public override NewWizardCompletedResult OnNewWizardCompleted(IWizard newWizard) {
            AddRelatedDogWizard addRelatedDogWizard = newWizard as AddRelatedDogWizard;
            if (addRelatedDogWizard != null) {
                _selectedPicture = CreateAndRelatePictureLink(addRelatedDogWizard.Dog);
                return NewWizardCompletedResult.GoToFirstStep;
            }

            SelectPicturedDogWizard selectPicturedDogWizard = newWizard as SelectPicturedDogWizard;
            if (selectPicturedDogWizard != null) {
                // A select wizard finished without a dog leaves the remembered link unchanged.
                if (selectPicturedDogWizard.SelectedDog != null) {
                    _selectedPicture = CreateAndRelatePictureLink(selectPicturedDogWizard.SelectedDog);
                }
                return NewWizardCompletedResult.GoToFirstStep;
            }

            // Every path returns to the first step, whether or not a link was made.
            return NewWizardCompletedResult.GoToFirstStep;
        }

        public override Wizard GetReplacementWizard() {
            return new AdjustPictureDimensionsWizard<DogPicture, Dog>(_selectedPicture);
        }

        public override IWizardStep GetFirstStep() {
            return new PicturedDogChildListWizardStep(Entity, new DogPicture[0]);
        }

        public override Wizard GetNewWizard() {
            return new SelectPicturedDogWizard(Entity, new Dog[0]);
        }

        /// <summary>
        /// Sets the link's edited data from this picture's original file data and takes its
        /// thumbnail. It then relates the link to the dog's pictures and to this picture's dog
        /// links.
        /// </summary>
        private DogPicture CreateAndRelatePictureLink(Dog dog) {
            DogPicture dogPicture = DataStore.DogPictures.CreateEntity();
            dogPicture.EditedFileData.Value = Entity.OriginalFileData.Value;
            dogPicture.ThumbnailData.Value = Entity.ThumbnailData.Value;
            dogPicture.Dog.Relate(dog.DogPictures);
            dogPicture.Picture.Relate(Entity.PictureDogPictures);
            return dogPicture;
        }
    }
}
