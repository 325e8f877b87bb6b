using DalmeTia.KennelKeeper.DataModel;
using DalmeTia.KennelKeeper.Binding;
using System.Globalization;
using System.Diagnostics.CodeAnalysis;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
    /// <summary>
    /// Wizard for choosing the offspring of a dog.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1711:IdentifiersShouldNotHaveIncorrectSuffix", Justification="This isn't a stream or collection.")]
    public class SelectOffspringWizard : SelectRelatedDogWizard<Dog>
    {
        private Dog[] _otherExclusions;

        /// <summary>
        /// Initializes a new instance of the <see cref="SelectOffspringWizard"/> class.
        /// </summary>
        /// <param name="parent">The parent.</param>
        /// <param name="otherExclusions">Other dogs to exclude from the choice.</param>
        public SelectOffspringWizard(Dog parent, params Dog[] otherExclusions) : base(parent, "Is the offspring already in Kennel Keeper?")
        {
            // With no extra arguments, params yields an empty array, not null, so the filter
            // always receives an array.
            _otherExclusions = otherExclusions;
        }

        #region Wizard members

        /// <summary>
        /// Gets the outline text.
        /// </summary>
        /// <value>The outline text.</value>
        public override string OutlineText
        {
            get
            {
                return "Add an offspring";
            }
        }

        #endregion

        #region SelectRelatedDogWizard<Dog> members

        /// <summary>
        /// Chooses the step title.
        /// </summary>
        /// <returns>Title for the choose child <see cref="ChooseFromListWizardStep{Dog}"/></returns>
        protected string ChooseStepTitle()
        {
            // Invariant culture keeps the title format fixed whatever the user's locale; only the
            // display name varies.
            return string.Format(CultureInfo.InvariantCulture, "Choose offspring of {0}", Entity.GetDisplayName());
        }

        /// <summary>
        /// Creates the choose child dog wizard step.
        /// </summary>
        protected override ChooseChildDogWizardStep<Dog> CreateChooseChildDogWizardStep()
        {
            // The filter takes the parent dog and the extra exclusions together, so the list
            // offers neither the parent nor any dog passed in at construction.
            return new ChooseChildDogWizardStep<Dog>(ChooseStepTitle(), new OffspringFilterSettings(Entity, _otherExclusions),
                new Tip[] { ChooseFromListWizardStep.CreateChooseItemFromListTip("offspring", true, true) });
        }

        /// <summary>
        /// Gets a wizard to use to replace of this wizard.  Used if the user tries to navigate away from this
        /// step using [New...].
        /// </summary>
        public override Wizard GetReplacementWizard()
        {
            // The replacement is built with a null entity, so it starts from a new dog instead of
            // the parent held here.
            return new AddRelatedDogWizard(null, "Add an offspring", false);
        }

        #endregion
    }
}
