/*
 * Leaf wizard for the website's single front-page picture. Its first step depends on whether a
 * picture is set, and its new wizard selects one. On completion the chosen picture feeds a fresh
 * FrontPagePicture that takes the place of any existing one.
 */
using System;
using DalmeTia.KennelKeeper.DataModel;
using DalmeTia.KennelKeeper.Binding;

namespace DalmeTia.KennelKeeper.BusinessLogic {
    public class FrontPagePictureWizard : LeafWizard {
        public override String OutlineText {
            get { return "Picture"; }
        }

        public override IWizardStep GetFirstStep() {
            // With no current child the not-set step is shown; otherwise the step for the existing
            // picture.
            return DataStore.WebSiteSettings.FrontPagePicture.Child == null
                ? (IWizardStep) new FrontPagePictureNotSetWizardStep()
                : (IWizardStep) new FrontPagePictureWizardStep();
        }

        public override Wizard GetNewWizard() {
            return new SelectFrontPagePictureWizard();
        }

        /// <summary>
        /// Either a selected or a newly added picture is linked, and every wizard type ends by
        /// returning to the first step so it reflects the new state.
        /// </summary>
        public override NewWizardCompletedResult OnNewWizardCompleted(IWizard newWizard) {
            SelectFrontPagePictureWizard selectFrontPagePictureWizard = newWizard as SelectFrontPagePictureWizard;
            if (selectFrontPagePictureWizard != null) {
                CreateAndRelatePictureLink(selectFrontPagePictureWizard.SelectedPicture);
            }

            AddRelatedPictureWizard addRelatedPictureWizard = newWizard as AddRelatedPictureWizard;
            if (addRelatedPictureWizard != null) {
                CreateAndRelatePictureLink(addRelatedPictureWizard.Picture);
            }

            return NewWizardCompletedResult.GoToFirstStep;
        }

        private void CreateAndRelatePictureLink(Picture picture) {
            // The old front-page entity is deleted before its successor is related to the
            // settings.
            if (DataStore.WebSiteSettings.FrontPagePicture.Child != null) {
                DataStore.WebSiteSettings.FrontPagePicture.Child.Delete();
            }

            FrontPagePicture frontPagePicture = DataStore.FrontPagePicture.CreateEntity();
            // The new entity takes the picture's original file data as its edited data, plus the
            // thumbnail, and is related both to the site settings and to the source picture.
            frontPagePicture.EditedFileData.Value = picture.OriginalFileData.Value;
            frontPagePicture.ThumbnailData.Value = picture.ThumbnailData.Value;
            frontPagePicture.Parent.Relate(DataStore.WebSiteSettings.FrontPagePicture);
            frontPagePicture.Picture.Relate(picture.FrontPagePicture);
        }
    }
}
