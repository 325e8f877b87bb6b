using DalmeTia.KennelKeeper.DataModel;
using DalmeTia.KennelKeeper.Binding.Controls;
using DalmeTia.KennelKeeper.Binding;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
    /// <summary>
    /// Wizard step for confirming the deletion of a picture.
    /// </summary>
    public class ConfirmPictureDeletionWizardStep : EntityWizardStep<Picture>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ConfirmPictureDeletionWizardStep"/> class.
        /// </summary>
        /// <param name="entity">The entity.</param>
        public ConfirmPictureDeletionWizardStep(Picture entity) : base(entity)
        {
        }

        /// <summary>
        /// Gets the title.
        /// </summary>
        /// <value>The title.</value>
        public override string Title
        {
            get
            {
                return "Confirm Deletion";
            }
        }

        /// <summary>
        /// Gets the <see cref="Picture"/> to be deleted.
        /// </summary>
        /// <value>The picture to be deleted.</value>
        public Picture PictureToBeDeleted
        {
            get
            {
                return Entity;
            }
        }

        /// <summary>
        /// Gets the wizard body.
        /// </summary>
        /// <returns>A <see cref="WizardBody" />.</returns>
        public override WizardBody GetWizardBody()
        {
            // The body is built fresh on each call, so every caller gets its own controls bound to
            // this step's picture.
            ConfirmPictureDeletionWizardBody body = new ConfirmPictureDeletionWizardBody();
            body.MessageBindableLabel.Bind(new BindableLabelSettings(new BindableField<string>("The following picture will be deleted. Press Finish to confirm.")));
            // Binds the picture's original file data rather than any resized copy, so the user
            // confirms against the image as stored.
            body.PictureBindablePictureBox.Bind(new BindablePictureBoxSettings(Entity.OriginalFileData));
            return body;
        }
    }
}
