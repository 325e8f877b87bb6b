/*
 * Child-list wizard for a journal's pictures. It lists the journal's JournalPicture links and
 * creates a new link when a picture is chosen. It also builds the choose step with a filter that
 * hides pictures already linked or excluded.
 */
using System;
using DalmeTia.KennelKeeper.DataModel;

namespace DalmeTia.KennelKeeper.BusinessLogic {
    public sealed class JournalPictureChildListWizard : PictureChildListWizard<Journal, JournalPicture> {
        public JournalPictureChildListWizard(Journal entity, JournalPicture[] unremovableChildren, params JournalPicture[] otherExclusions)
            : base(entity, unremovableChildren, otherExclusions) {
        }

        public override String OutlineText {
            get { return "Pictures"; }
        }

        protected override MultiRelationship<Journal, JournalPicture> Children {
            get { return Entity.JournalPictures; }
        }

        public override IWizardStep GetFirstStep() {
            return new JournalPictureChildListWizardStep(Entity, UnremovableChildren);
        }

        /// <summary>
        /// The link entity takes the picture's original file data as its edited data, along with
        /// its thumbnail. It is then related to the journal and to the picture's journal-link
        /// collection.
        /// </summary>
        protected override JournalPicture CreateAndRelatePictureLink(Picture picture) {
            JournalPicture picturedJournal = DataStore.JournalPictures.CreateEntity();
            picturedJournal.EditedFileData.Value = picture.OriginalFileData.Value;
            picturedJournal.ThumbnailData.Value = picture.ThumbnailData.Value;
            picturedJournal.Parent.Relate(Entity.JournalPictures);
            picturedJournal.Picture.Relate(picture.PictureJournalPictures);
            return picturedJournal;
        }

        protected override String ChooseStepTitle() {
            return "Choose picture";
        }

        public override Wizard GetNewWizard() {
            // The select wizard starts with no extra excluded pictures.
            return new SelectJournalPictureWizard(Entity, new Picture[0]);
        }

        protected override ChooseChildPictureWizardStep<Journal> CreateChooseChildPictureWizardStep() {
            return new ChooseChildPictureWizardStep<Journal>(
                ChooseStepTitle(),
                new JournalPictureFilterSettings(
                    Entity,
                    Array.ConvertAll<JournalPicture, Picture>(OtherExclusions, input => input.Picture.Child)),
                ChooseFromListWizardStep.CreateChooseItemFromListTip("picture", false, false));
        }
    }
}
