/*
 * Deletes a picture in two steps. The choose step fills _selectedPicture, and GetNextStep builds
 * the confirmation step from that picture. From the confirm step either Next or Finish deletes it,
 * and IsValid is true only there.
 */
using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.DataModel;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
    /// <summary>
    /// Two steps: choose a picture, then confirm; deletion happens only after the confirm step.
    /// </summary>
    public class DeletePictureWizard : LeafWizard
    {
        /// <summary>
        /// Starts null and is shared with the choose step, which sets the picture that the confirm
        /// step and the deletion use.
        /// </summary>
        private BindableField<Picture> _selectedPicture;
        private BindableField<bool> _isValid;

        public DeletePictureWizard()
        {
            _selectedPicture = new BindableField<Picture>(null);
        }

        public override IWizardStep GetFirstStep()
        {
            return new ChoosePictureToDeleteWizardStep("Choose the picture to delete", _selectedPicture, new Tip[] { ChooseFromListWizardStep.CreateChooseItemFromListTip("picture to delete", false, false) });
        }

        public override string OutlineText
        {
            get { return "Delete a picture"; }
        }

        public override bool HasNextStep
        {
            // Only the choose step has a step after it, so the confirm step is last.
            get { return ActiveStep is ChoosePictureToDeleteWizardStep; }
        }

        public override NextClickedResult NextClicked()
        {
            if (ActiveStep is ChoosePictureToDeleteWizardStep)
            {
                return NextClickedResult.NextStep;
            }

            // Reached only from the confirm step, where Next deletes the selected picture.
            _selectedPicture.Value.Delete();
            return NextClickedResult.WizardCompleted;
        }

        public override FinishClickedResult FinishClicked()
        {
            // Finish pressed on the choose step closes the wizard without deleting anything.
            if (ActiveStep is ConfirmPictureDeletionWizardStep)
            {
                _selectedPicture.Value.Delete();
            }

            return FinishClickedResult.WizardCompleted;
        }

        public override IWizardStep GetNextStep()
        {
            return new ConfirmPictureDeletionWizardStep(_selectedPicture.Value);
        }

        public override BindableField<bool> IsValid
        {
            get
            {
                if (_isValid == null)
                {
                    // Created lazily; the calculation is tied to the WizardController, and
                    // Steps.Count > 0 keeps ActiveStep from being read before any step exists.
                    _isValid = new CalculatedBindableField<bool>(delegate()
                    {
                        return Steps.Count > 0 && ActiveStep is ConfirmPictureDeletionWizardStep;
                    }, ApplicationController.WizardController);
                }
                return _isValid;
            }
        }
    }
}
