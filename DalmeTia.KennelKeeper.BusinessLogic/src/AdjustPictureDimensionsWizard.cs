/*
 * Runs the resize flow for a picture attached to an entity. The first step offers recommended,
 * original or custom dimensions. NextClicked ends the wizard for the first two choices, and
 * GetNextStep builds the custom-size step only when that choice is selected. Recommended writes a
 * zoomed copy of the original file data into EditedFileData, original leaves EditedFileData
 * untouched, and custom hands off to AdjustPictureDimensionsWizardStep, which writes
 * EditedFileData itself each time a size changes. GetNextStep only fits after NextClicked has
 * returned NextStep; in any other state it throws.
 */
using System;
using DalmeTia.KennelKeeper.DataModel;
using DalmeTia.KennelKeeper.Binding;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
    public sealed class AdjustPictureDimensionsWizard<TEntityPicture, TEntity> : EntityLeafWizard<TEntityPicture>
        where TEntityPicture : EntityPicture<TEntityPicture, TEntity>, new()
        where TEntity : Entity<TEntity>, new()
    {
        public AdjustPictureDimensionsWizard(TEntityPicture picture) :
            base(picture)
        {}

        public override IWizardStep GetFirstStep()
        {
            return new ChoosePictureDimensionsWizardStep<TEntityPicture, TEntity>(this.Entity);
        }


        public override string OutlineText
        {
            get { return "Adjust Size"; }
        }


        /// <summary>
        /// The result depends on which step is active. The choose step branches on its selected
        /// option, and any other active step finishes the wizard.
        /// </summary>
        public override NextClickedResult NextClicked()
        {
            IWizardStep step = this.ActiveStep;
            ChoosePictureDimensionsWizardStep<TEntityPicture, TEntity> chooseDimensionsStep = step as ChoosePictureDimensionsWizardStep<TEntityPicture, TEntity>;


            if (chooseDimensionsStep != null)
            {
                // Options are matched by comparing SelectedOption with the step's own option
                // properties, so the step must hand out the same instances it offers.
                if (chooseDimensionsStep.SelectedOption == chooseDimensionsStep.RecommendedDimensionsOption)
                {
                    // resize the image to the recommended dimensions
                    // This always resizes from the original file data, not the current edit, so
                    // earlier edits are discarded rather than compounded.
                    this.Entity.EditedFileData.Value = ImageUtility.ZoomImageToBounds(this.Entity.Picture.Child.OriginalFileData.Value, chooseDimensionsStep.RecommendedWidth, chooseDimensionsStep.RecommendedHeight);
                    return NextClickedResult.WizardCompleted;
                }
                else if (chooseDimensionsStep.SelectedOption == chooseDimensionsStep.OriginalDimensionsOption)
                {
                    // no changes
                    return NextClickedResult.WizardCompleted;
                }
                else if (chooseDimensionsStep.SelectedOption == chooseDimensionsStep.ChangeDimensionsOptions)
                {
                    // GetNextStep checks this same choice and builds the custom-size step from it.
                    return NextClickedResult.NextStep;
                }
                else
                {
                    // A selected option that matches none of the three properties stops the wizard
                    // rather than finishing silently.
                    throw new InvalidOperationException("Unexpected option");
                }
            }
            else
            {
                // Only the adjust step reaches this branch. It has already written each new size
                // into EditedFileData.
                return NextClickedResult.WizardCompleted;
            }
        }


        /// <summary>
        /// Only works while the choose step is active with the custom option selected. Calling it
        /// from the adjust step or after another choice throws.
        /// </summary>
        public override IWizardStep GetNextStep()
        {
            IWizardStep step = this.ActiveStep;
            ChoosePictureDimensionsWizardStep<TEntityPicture, TEntity> chooseDimensionsStep = step as ChoosePictureDimensionsWizardStep<TEntityPicture, TEntity>;


            if (chooseDimensionsStep != null &&
                chooseDimensionsStep.SelectedOption == chooseDimensionsStep.ChangeDimensionsOptions)
            {
                // The new step reads the picture's original and edited file data and throws if
                // either is null.
                return new AdjustPictureDimensionsWizardStep<TEntityPicture, TEntity>(this.Entity);
            }
            else
            {
                throw new InvalidOperationException("No next step available");
            }
        }


        public TEntityPicture EntityPicture
        {
            get { return this.Entity; }
        }
    }
}
