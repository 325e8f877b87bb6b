/*
 * Leaf wizard that runs the website update through a single progress step. The wizard stays
 * invalid until the step reports validity, forwards cancel notifications to that step, and warns
 * more strongly on cancel once committing has begun. Afterward the completion wizard replaces it.
 */
using System;
using System.Windows.Forms;
using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.Binding.Controls;

namespace DalmeTia.KennelKeeper.BusinessLogic {
    public class UpdateWebsiteProgressWizard : LeafWizard {

        private UpdateWebsiteProgressWizardStep _updateWebsiteProgressWizardStep;

        public UpdateWebsiteProgressWizard() {
            // Starts invalid so the wizard cannot be finished before the progress step reports
            // itself valid.
            IsValid.Value = false;
        }

        public override IWizardStep GetFirstStep() {

            _updateWebsiteProgressWizardStep = new UpdateWebsiteProgressWizardStep();
            // This ties the wizard's validity to the step created on this call, and each call
            // makes a new step and subscription.
            _updateWebsiteProgressWizardStep.IsValid.ValueChanged += _updateWebsiteProgressWizardStep_IsValid_ValueChanged;

            return _updateWebsiteProgressWizardStep;
        }

        public override Wizard GetReplacementWizard() {
            return new UpdateWebsiteCompleteWizard();
        }

        public override string OutlineText {
            get { return "Update the website"; }
        }

        public override bool HasNextStep {
            get { return false; }
        }

        public override void CancelInitiated() {
            // Before GetFirstStep has run there is no step, so the cancel notification is ignored.
            if (_updateWebsiteProgressWizardStep == null) {
                return;
            }

            _updateWebsiteProgressWizardStep.CancelInitiated();
        }

        public override void CancelRejected() {
            if (_updateWebsiteProgressWizardStep == null) {
                return;
            }

            _updateWebsiteProgressWizardStep.CancelRejected();
        }

        public override void Cancelled() {
            if (_updateWebsiteProgressWizardStep == null) {
                return;
            }

            _updateWebsiteProgressWizardStep.Cancelled();
        }

        public override ShowMessageEventArgs CreateCancelConfirmationMessage() {

            ShowMessageEventArgs message = base.CreateCancelConfirmationMessage();

            if (_updateWebsiteProgressWizardStep == null) {
                return message;
            }

            // NotStarted keeps the default confirmation, Started swaps in a warning with an
            // exclamation icon, and any other state returns null instead of a message.
            switch (_updateWebsiteProgressWizardStep.CommitProgressTaskState) {
                case (ProgressTaskState.NotStarted):
                    return message;
                case (ProgressTaskState.Started):
                    message.Text = "Kennel Keeper has started committing the changes to the website. If you cancel now, the website will be in an inconsistent state. Are you sure you want to cancel?";
                    message.Icon = MessageBoxIcon.Exclamation;
                    return message;
            }

            return null;
        }

        void _updateWebsiteProgressWizardStep_IsValid_ValueChanged(object sender, EventArgs e) {
            IsValid.Value = _updateWebsiteProgressWizardStep.IsValid.Value;
        }
    }
}
