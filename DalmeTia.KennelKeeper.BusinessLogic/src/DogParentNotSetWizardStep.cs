/*
 * Wizard step shown when a dog has no sire or dam chosen. The title names the dog and the missing
 * parent, and the body offers a "Select a dog" link whose click asks the wizard to move to its new
 * wizard.
 */
using System;
using System.Globalization;
using DalmeTia.KennelKeeper.DataModel;
using DalmeTia.KennelKeeper.Binding.Controls;
using DalmeTia.KennelKeeper.Binding;

namespace DalmeTia.KennelKeeper.BusinessLogic {
    public sealed class DogParentNotSetWizardStep : EntityWizardStep<Dog> {
        private ParentType _parentType;

        public DogParentNotSetWizardStep(Dog dog, ParentType parentType)
            : base(dog) {
            _parentType = parentType;
        }

        public override String Title {
            get {
                // Any parent type other than Sire produces the dam wording.
                if (_parentType == ParentType.Sire) {
                    return String.Format(CultureInfo.InvariantCulture, "{0}'s sire has not been selected", Entity.GetDisplayName() );
                }
                return String.Format(CultureInfo.InvariantCulture, "{0}'s dam has not been selected", Entity.GetDisplayName() );
            }
        }

        public override WizardBody GetWizardBody() {
            SingleRelationshipNotSetWizardBody singleRelationshipNotSetWizardBody = new SingleRelationshipNotSetWizardBody();
            // A fresh link settings object and click subscription are made on each call, so every
            // body returned gets its own click wiring.
            BindableLinkLabelSettings setDogLinkLabelSettings = new BindableLinkLabelSettings(new BindableField<String>("Select a dog"));
            setDogLinkLabelSettings.Click += setDogLinkLabelSettings_Click;
            singleRelationshipNotSetWizardBody.SetRelationshipBindableLinkLabel.Bind(setDogLinkLabelSettings);

            return singleRelationshipNotSetWizardBody;
        }

        void setDogLinkLabelSettings_Click(object sender, EventArgs e) {
            OnGoToNewWizard();
        }
    }
}
