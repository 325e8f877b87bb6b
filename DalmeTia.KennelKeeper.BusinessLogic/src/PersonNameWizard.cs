/*
 * Leaf wizard for editing a person's name. It is valid only while the name is non-blank and not
 * shared by any other person in the data store.
 */
using System;
using DalmeTia.KennelKeeper.DataModel;
using DalmeTia.KennelKeeper.Binding;

namespace DalmeTia.KennelKeeper.BusinessLogic {
    public sealed class PersonNameWizard : EntityLeafWizard<Person> {
        private CalculatedBindableField<bool> _isValid;

        public PersonNameWizard(Person person)
            : base(person) {
        }

        public override IWizardStep GetFirstStep() {
            return new PersonNameWizardStep(Entity);
        }

        public override String OutlineText {
            get { return "Name"; }
        }

        public override BindableField<bool> IsValid {
            get {
                // The calculated field is built once on first access and reused afterwards.
                if (_isValid == null) {
                    _isValid = new CalculatedBindableField<bool>(() => {
                        if (StringUtility.StringIsBlank(Entity.DisplayName.Value)) {
                            return false;
                        }
                        foreach (Person person in DataStore.People.Entities.Values) {
                            // Names are compared with exact, case-sensitive string equality, so
                            // "Smith" against another "Smith" fails validation while "smith" does
                            // not.
                            if (person != Entity && person.DisplayName.Value == Entity.DisplayName.Value) {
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
