/*
 * Wraps the related person's name step as a one-step leaf wizard. Validity is a calculated field,
 * built on first access and then reused.
 */
using System;
using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.DataModel;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
    /// <summary>
    /// Single-step wizard around the related person's name step; like PersonNameWizard it is valid
    /// only when the display name is non-empty and no other person has it.
    /// </summary>
    public sealed class RelatedPersonNameWizard : EntityLeafWizard<Person>
    {
        private CalculatedBindableField<bool> _isValid;

        public RelatedPersonNameWizard(Person person)
            : base(person)
        {
        }

        public override IWizardStep GetFirstStep()
        {
            return new RelatedPersonNameWizardStep(Entity);
        }

        public override string OutlineText
        {
            get { return "Name"; }
        }

        public override BindableField<bool> IsValid
        {
            get
            {
                if (_isValid == null)
                {
                    // DataStore.People is passed to the calculated field together with the
                    // delegate.
                    _isValid = new CalculatedBindableField<bool>(delegate()
                    {
                        // A blank display name fails at once, before any other person is checked.
                        if (StringUtility.StringIsBlank(Entity.DisplayName.Value))
                        {
                            return false;
                        }
                        // Every person in the store is scanned. If another person is shown as "Ann
                        // Lee" and this one is renamed "Ann Lee", the comparison matches and the
                        // result is false.
                        foreach (Person person in DataStore.People.Entities.Values)
                        {
                            // Skipping the entity itself keeps its own name from counting as a
                            // duplicate; names must be exactly equal to clash.
                            if (person != Entity && person.DisplayName.Value == Entity.DisplayName.Value)
                            {
                                return false;
                            }
                        }
                        return true;
                    }, DataStore.People);
                }
                return _isValid;
            }
        }
    }
}
