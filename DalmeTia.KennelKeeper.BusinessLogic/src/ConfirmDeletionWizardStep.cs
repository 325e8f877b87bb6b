using System;
using System.Windows.Forms;

using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.DataModel;
using DalmeTia.KennelKeeper.Binding.Controls;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
    /// <summary>
    /// Allows a user to confirm the deletion of an entity.
    /// </summary>
    /// <typeparam name="T">The entity to be confirmed for deletion.</typeparam>
    public class ConfirmDeletionWizardStep<T> : EntityWizardStep<T>
        where T : Entity<T>, new()
    {
        /// <summary>
        /// Bindable, so the text box shows the current name rather than a copy taken at
        /// construction.
        /// </summary>
        IBindableField<string> _displayName;
        string _entityType;

        /// <summary>
        /// Creates a ConfirmDeletionWizardStep for confirming deletion of the specified entity.
        /// </summary>
        /// <param name="entity">The entity to be confirmed for deletion.</param>
        /// <param name="displayName">The entity's display name.</param>
        /// <param name="entityType">A string describing the entity's type.</param>
        public ConfirmDeletionWizardStep(T entity, IBindableField<string> displayName, string entityType)
            : base(entity)
        {
            _displayName = displayName;
            _entityType = entityType;
        }

        /// <summary>
        /// Gets the wizard step's title.
        /// </summary>
        /// <value>The wizard step's title.</value>
        public override string Title
        {
            get { return "Confirm Deletion"; }
        }

        /// <summary>
        /// Gets the entity which is confirmed for deletion.
        /// </summary>
        /// <value>The entity which is confirmed for deletion.</value>
        public T EntityToBeDeleted
        {
            // The same entity the step was created with, exposed under a deletion-specific name
            // for callers.
            get { return Entity; }
        }

        /// <summary>
        /// Gets the wizard step's WizardBody.
        /// </summary>
        /// <returns>The wizard step's WizardBody.</returns>
        public override WizardBody GetWizardBody()
        {
            // A new body is built on each call. The message is fixed at build time, while the name
            // box stays bound to the live display name.
            ConfirmDeletionWizardBody wizardBody = new ConfirmDeletionWizardBody();

            // String.Format with no culture uses the current culture; _entityType is inserted as
            // given, such as a lower-case noun.
            wizardBody.MessageBindableLabel.Bind(new BindableLabelSettings(
                new BindableField<string>(String.Format("The following {0} will be deleted. Press Finish to confirm.", _entityType))
            ));

            wizardBody.EntityBindableTextBox.Bind(new BindableTextBoxSettings(
                _displayName
            ));

            return wizardBody;
        }
    }
}
