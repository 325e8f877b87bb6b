using DalmeTia.KennelKeeper.DataModel;
using DalmeTia.KennelKeeper.Binding;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
    /// <summary>
    /// A wizard that encapsulates the name and gender wizard step, and overrides IsValid
    /// to check for duplicates.
    /// </summary>
    public sealed class RelatedDogNameAndGenderWizard : EntityLeafWizard<Dog>
    {
        private CalculatedBindableField<bool> _isValid = null;

        /// <summary>
        /// Initializes a new instance of the <see cref="RelatedDogNameAndGenderWizard"/> class.
        /// </summary>
        /// <param name="dog">The dog.</param>
        public RelatedDogNameAndGenderWizard(Dog dog)
            : base(dog)
        {
        }

        /// <summary>
        /// Gets the first step.
        /// </summary>
        public override IWizardStep GetFirstStep()
        {
            return new RelatedDogNameAndGenderWizardStep(Entity);
        }

        /// <summary>
        /// Gets the outline text.
        /// </summary>
        /// <value>The outline text.</value>
        public override string OutlineText
        {
            get
            {
                return "Basic Information";
            }
        }

        /// <summary>
        /// Gets a bindable field indicating whether or not the state of the wizard is
        /// valid (i.e., no required fields are missing and the wizard can safely
        /// proceed pass this step or be finished).
        /// </summary>
        /// <returns>True if the wizard is valid.</returns>
        public override BindableField<bool> IsValid
        {
            get
            {
                // Created once and cached, so every binding to IsValid shares the same calculated
                // field.
                if (_isValid == null)
                {
                    // Passing DataStore.Dogs as the dependency makes the result recalculate when
                    // the dog collection changes, not only when this dog's own fields change.
                    _isValid = new CalculatedBindableField<bool>(
                        delegate
                        {
                            // A missing name or unset gender fails before the duplicate scan, so
                            // an empty name is never compared with other dogs.
                            if (string.IsNullOrEmpty(Entity.RegisteredName.Value) ||
                                !Entity.Gender.Value.HasValue)
                            {
                                return false;
                            }
                            foreach (Dog dog in DataStore.Dogs.Entities.Values)
                            {
                                // Skips the dog being edited, so its own entry in the store does
                                // not count as a duplicate of itself.
                                if ((dog != Entity) &&
                                    (dog.RegisteredName.Value == Entity.RegisteredName.Value))
                                {
                                    // An exact string match on registered name blocks the step;
                                    // names differing only in case or spacing still pass.
                                    return false;
                                }
                            }
                            return true;
                        }, DataStore.Dogs);
                }
                return _isValid;
            }
        }
    }
}
