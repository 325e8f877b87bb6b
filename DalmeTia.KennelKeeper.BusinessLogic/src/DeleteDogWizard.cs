using System.Collections.Generic;
using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.DataModel;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
    /// <summary>
    /// Two steps: choose a dog, then confirm; deletion happens only after the confirm step.
    /// </summary>
    public class DeleteDogWizard : LeafWizard
    {
        private BindableField<Dog> _selectedDog;
        private BindableField<bool> _isValid;

        public DeleteDogWizard()
        {
            _selectedDog = new BindableField<Dog>(null);
        }

        public override IWizardStep GetFirstStep()
        {
            return new ChooseDogToDeleteWizardStep("Choose the dog to delete", _selectedDog, new Tip[] { ChooseFromListWizardStep.CreateChooseItemFromListTip("dog to delete", false, true) });
        }

        public override string OutlineText
        {
            get { return "Delete a dog"; }
        }

        /// <summary>
        /// Only the choose step has a next step; the confirm step ends the wizard.
        /// </summary>
        public override bool HasNextStep
        {
            get { return ActiveStep is ChooseDogToDeleteWizardStep; }
        }

        public override NextClickedResult NextClicked()
        {
            if (ActiveStep is ChooseDogToDeleteWizardStep)
            {
                return NextClickedResult.NextStep;
            }

            // Reached only from the confirm step, where Next deletes the selected dog.
            DeleteDog(_selectedDog.Value);
            return NextClickedResult.WizardCompleted;
        }

        public override FinishClickedResult FinishClicked()
        {
            // Finish on the choose step completes without deleting anything.
            if (ActiveStep is ConfirmDeletionWizardStep<Dog>)
            {
                DeleteDog(_selectedDog.Value);
            }
            return FinishClickedResult.WizardCompleted;
        }

        public override IWizardStep GetNextStep()
        {
            return new ConfirmDeletionWizardStep<Dog>(_selectedDog.Value, _selectedDog.Value.GetDisplayNameCalculatedField(), "dog");
        }

        public override BindableField<bool> IsValid
        {
            get
            {
                if (_isValid == null)
                {
                    _isValid = new CalculatedBindableField<bool>(delegate()
                    {
                        // Finish is enabled only on the confirm step.
                        return Steps.Count > 0 && ActiveStep is ConfirmDeletionWizardStep<Dog>;
                    }, ApplicationController.WizardController);
                }
                return _isValid;
            }
        }

        /// <summary>
        /// The dog's DogPictures are its own links to the pictures: they go with the dog, so no
        /// picture keeps a link without a dog. The pictures themselves stay.
        /// </summary>
        private static void DeleteDog(Dog dog)
        {
            foreach (DogPicture dogPicture in new List<DogPicture>(dog.DogPictures.Values))
            {
                dogPicture.Delete();
            }
            dog.Delete();
        }
    }
}
