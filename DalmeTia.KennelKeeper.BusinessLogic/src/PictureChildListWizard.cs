/*
 * Drives adding a picture to a parent entity's picture list, leaving the entity-specific details
 * to subclasses. From the list step, GetNextStep moves to a step offering two options: choosing an
 * existing picture leads to the subclass's choose step, and entering a new one hands off to a new
 * wizard. Either way, a picture found there is turned into a link by CreateAndRelatePictureLink
 * and stored in _selectedPicture. A choice made on the choose step then makes this wizard replace
 * itself with a dimensions wizard for that link.
 */
using System;
using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.DataModel;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
    public abstract class PictureChildListWizard<TParent, TEntityPicture> : EntityLeafWizard<TParent>
        where TParent : Entity<TParent>, new()
        where TEntityPicture : EntityPicture<TEntityPicture, TParent>, new()
    {
        private TEntityPicture[] _otherExclusions;
        private TEntityPicture[] _unremovableChildren;
        /// <summary>
        /// The link made by the latest CreateAndRelatePictureLink call; GetReplacementWizard reads
        /// it, so it must be set before a replacement is requested.
        /// </summary>
        private TEntityPicture _selectedPicture;

        protected TEntityPicture[] UnremovableChildren
        {
            get { return _unremovableChildren; }
        }

        protected TEntityPicture[] OtherExclusions
        {
            get { return _otherExclusions; }
        }

        protected abstract MultiRelationship<TParent, TEntityPicture> Children { get; }

        protected PictureChildListWizard(TParent entity, TEntityPicture[] unremovableChildren, params TEntityPicture[] otherExclusions) : base(entity)
        {
            _unremovableChildren = unremovableChildren;
            _otherExclusions = otherExclusions;
        }

        /// <summary>
        /// Decides the result from the active step's type and selected option; any step other than
        /// the two checked ones finishes the wizard. An add step with neither option selected
        /// throws.
        /// </summary>
        public override NextClickedResult NextClicked()
        {
            IWizardStep ws = ActiveStep;
            if (ws is AddChildPictureWizardStep)
            {
                AddChildPictureWizardStep acpws = ws as AddChildPictureWizardStep;
                if (acpws.SelectedOption == acpws.ChoosePictureAlreadyInKennelKeeperOption)
                {
                    return NextClickedResult.NextStep;
                }
                if (acpws.SelectedOption == acpws.EnterPictureNotAlreadyInKennelKeeperOption)
                {
                	return NextClickedResult.NewWizard;
                }
                throw new InvalidOperationException("Unexpected option");
            }
            else if (ws is ChooseChildPictureWizardStep<TParent>)
            {
                ChooseChildPictureWizardStep<TParent> ccpws = ws as ChooseChildPictureWizardStep<TParent>;
                // The link is created here, before returning ReplacementWizard, so
                // GetReplacementWizard has a picture to pass on; with no selection the wizard just
                // completes.
                if (ccpws.SelectedPicture.Value != null)
                {
                    _selectedPicture = CreateAndRelatePictureLink(ccpws.SelectedPicture.Value);
                    return NextClickedResult.ReplacementWizard;
                }
                else
                {
                    return NextClickedResult.WizardCompleted;
                }
            }
            else
            {
                return NextClickedResult.WizardCompleted;
            }
        }
        
        /// <summary>
        /// Only two transitions exist: from the list step to the add step, and from the add step
        /// with the existing-picture option to the choose step; every other case throws.
        /// </summary>
        public override IWizardStep GetNextStep()
        {
            IWizardStep ws = ActiveStep;
            if (ws is PictureChildListWizardStep<TParent, TEntityPicture>)
            {
                return new AddChildPictureWizardStep();
            }
            else if (ws is AddChildPictureWizardStep)
            {
                AddChildPictureWizardStep acpws = ws as AddChildPictureWizardStep;
                if (acpws.SelectedOption == acpws.ChoosePictureAlreadyInKennelKeeperOption)
                {
                    return CreateChooseChildPictureWizardStep();
                }
            }

            throw new InvalidOperationException("No next step available");
        }
        
        protected abstract TEntityPicture CreateAndRelatePictureLink(Picture picture);

        protected abstract string ChooseStepTitle();

        protected abstract ChooseChildPictureWizardStep<TParent> CreateChooseChildPictureWizardStep();

        public override Wizard GetReplacementWizard()
        {
            return new AdjustPictureDimensionsWizard<TEntityPicture, TParent>(_selectedPicture);
        }

        /// <summary>
        /// Links the picture that a finished sub-wizard produced; a select wizard that returns no
        /// picture adds no link. All paths, including unknown wizard types, return to the first
        /// step.
        /// </summary>
        public override NewWizardCompletedResult OnNewWizardCompleted(IWizard newWizard)
        {
            if (newWizard is AddRelatedPictureWizard)
            {
                AddRelatedPictureWizard arpw = (AddRelatedPictureWizard)newWizard;
                _selectedPicture = CreateAndRelatePictureLink(arpw.Picture);
                return NewWizardCompletedResult.GoToFirstStep;
            }
            else if (newWizard is SelectDogPictureWizard)
            {
                SelectDogPictureWizard sdpw = (SelectDogPictureWizard)newWizard;
                if (sdpw.SelectedPicture != null)
                {
                    _selectedPicture = CreateAndRelatePictureLink(sdpw.SelectedPicture);
                    return NewWizardCompletedResult.GoToFirstStep;
                }
            }
            else if (newWizard is SelectJournalPictureWizard)
            {
                SelectJournalPictureWizard sjpw = (SelectJournalPictureWizard)newWizard;
                if (sjpw.SelectedPicture != null)
                {
                    _selectedPicture = CreateAndRelatePictureLink(sjpw.SelectedPicture);
                    return NewWizardCompletedResult.GoToFirstStep;
                }
            }
            return NewWizardCompletedResult.GoToFirstStep;
        }

    }
}
