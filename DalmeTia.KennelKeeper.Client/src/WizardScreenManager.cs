/*
 * Lays a wizard out across the main body's panels and passes the wizard's completion on to this
 * object's own subscribers. UpdateDisplay builds an outline, the wizard UI, a to-do view and a
 * tips view, and docks each one to fill a panel. It then hooks the wizard UI's Completed event and
 * raises RegisterDefaultButtons with that UI's accept and cancel buttons. The constructor does
 * this only when the controller already has an active wizard. ShowWizard does it before handing
 * the construct to the controller.
 */
using System;
using System.Windows.Forms;
using DalmeTia.KennelKeeper.BusinessLogic;
using DalmeTia.KennelKeeper.WebObjects;

namespace DalmeTia.KennelKeeper.Client {
    public class WizardScreenManager {
        public EventHandler<RegisterDefaultButtonsEventArgs> RegisterDefaultButtons;
        public EventHandler<EventArgs> Completed;
        private WizardController _wizardController;
        private MainBody _mainBody;
        private WizardOutline _wizardOutline;
        private WizardUI _wizardUI;

        public WizardScreenManager(MainBody mainBody) {
            _mainBody = mainBody;
            _wizardController = ApplicationController.WizardController;
            if (_wizardController.ActiveWizard != null) {
                UpdateDisplay();
            }
        }
        public void ShowWizard(ConstructWizard constructWizard) {
            UpdateDisplay();
            _wizardController.ShowWizard(constructWizard);
        }
        protected void OnCompleted() {
            Utility.FireEvent(Completed, this);
        }
        void _wizardUI_Completed(object sender, EventArgs e) {
            OnCompleted();
        }

        private void UpdateDisplay() {
            if (_wizardOutline != null) {
                _wizardOutline.Dispose();
            }
            _wizardOutline = new WizardOutline(_wizardController);
            _wizardOutline.Dock = DockStyle.Fill;
            _mainBody.UpperLeftPanel.Controls.Add(_wizardOutline);

            if (_wizardUI != null) {
                _wizardUI.Dispose();
            }
            _wizardUI = new WizardUI(_wizardController);
            _wizardUI.Dock = DockStyle.Fill;
            _mainBody.CenterPanel.Controls.Add(_wizardUI);

            ToDoUI toDoUi = new ToDoUI();
            toDoUi.Dock = DockStyle.Fill;
            _mainBody.RightPanel.Controls.Add(toDoUi);

            TipsUI tipsUi = new TipsUI(ApplicationController.WizardController);
            tipsUi.Dock = DockStyle.Fill;
            _mainBody.LowerLeftPanel.Controls.Add(tipsUi);

            // The handler is attached to the newly created wizard UI, so that UI's completion
            // reaches Completed through OnCompleted.
            _wizardUI.Completed += new EventHandler<EventArgs>(_wizardUI_Completed);
            // Raised after each rebuild so listeners can take up the buttons of the current wizard
            // UI.
            Utility.FireEvent(RegisterDefaultButtons, this, new RegisterDefaultButtonsEventArgs(_wizardUI.AcceptButton, _wizardUI.CancelButton));
        }

    }
}
