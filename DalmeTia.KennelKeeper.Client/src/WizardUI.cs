/*
 * Presents the controller's active step as a title, a body area and a bottom row of Back, Next,
 * Finish and Cancel buttons that call straight into the controller. On each controller Changed, it
 * either raises Completed when the wizard list is empty or runs UpdateDisplay. UpdateDisplay
 * re-subscribes to the IsValid field of every wizard in the active tree, swaps in a new body only
 * when the step differs from _shownStep, and refreshes the buttons. A validity change, whether
 * from the active step or any wizard in the tree, refreshes just the buttons. AcceptButton and
 * CancelButton expose Next and Cancel for a host form's Enter and Escape keys.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.BusinessLogic;

namespace DalmeTia.KennelKeeper.Client
{
    /// <summary>
    /// Shows the active step's title and body with Back, Next, Finish and Cancel, enabled as the
    /// controller allows. Raises Completed once no wizard is left.
    /// </summary>
    public class WizardUI : UserControl
    {
        public event EventHandler<EventArgs> Completed;
        private WizardController _wizardController;
        /// <summary>
        /// The step whose body is on screen, compared by reference so that an unchanged step keeps
        /// its existing body.
        /// </summary>
        private IWizardStep _shownStep;
        private WizardBody _wizardBody;
        private Label _titleLabel;
        private Panel _bodyPanel;
        private Button _backButton;
        private Button _nextButton;
        private Button _finishButton;
        private Button _cancelButton;
        /// <summary>
        /// Every IsValid field subscribed by the last WatchValidity walk, so all of them can be
        /// released together.
        /// </summary>
        private List<BindableField<bool>> _watchedValidity = new List<BindableField<bool>>();

        public WizardUI(WizardController wizardController)
        {
            _wizardController = wizardController;

            _titleLabel = new Label();
            _titleLabel.Dock = DockStyle.Top;
            _titleLabel.Height = 34;
            _titleLabel.Padding = new Padding(10, 8, 0, 0);
            _titleLabel.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold);

            _bodyPanel = new Panel();
            _bodyPanel.Dock = DockStyle.Fill;
            _bodyPanel.Padding = new Padding(10);

            FlowLayoutPanel buttonPanel = new FlowLayoutPanel();
            buttonPanel.Dock = DockStyle.Bottom;
            buttonPanel.Height = 36;
            // With RightToLeft and Cancel added first, the buttons read Back, Next, Finish, Cancel
            // from left to right.
            buttonPanel.FlowDirection = FlowDirection.RightToLeft;
            buttonPanel.WrapContents = false;
            _cancelButton = CreateButton(buttonPanel, "Cancel", CancelButton_Click);
            _finishButton = CreateButton(buttonPanel, "Finish", FinishButton_Click);
            _nextButton = CreateButton(buttonPanel, "Next >", NextButton_Click);
            _backButton = CreateButton(buttonPanel, "< Back", BackButton_Click);

            // Docking is resolved from the last-added control backwards, so the bottom bar and the
            // title take their edges before the filled body panel gets the rest.
            Controls.Add(_bodyPanel);
            Controls.Add(_titleLabel);
            Controls.Add(buttonPanel);

            _wizardController.Changed += WizardController_Changed;
            // The active step's validity arrives through the controller, while the IsValid fields
            // of the wizards in the tree are watched by WatchValidity.
            _wizardController.ActiveStepIsValidChanged.Changed += Validity_Changed;
            // Built before the controller shows the first wizard, there is nothing to show yet.
            if (_wizardController.ActiveWizard != null)
            {
                UpdateDisplay();
            }
        }

        public IButtonControl AcceptButton
        {
            // Next serves as the default button, so Enter moves forward rather than finishing.
            get { return _nextButton; }
        }

        public IButtonControl CancelButton
        {
            get { return _cancelButton; }
        }

        private static Button CreateButton(FlowLayoutPanel panel, string text, EventHandler click)
        {
            Button button = new Button();
            button.Text = text;
            button.Click += click;
            panel.Controls.Add(button);
            return button;
        }

        protected void OnCompleted()
        {
            Utility.FireEvent(Completed, this);
        }

        private void WizardController_Changed(object sender, EventArgs e)
        {
            // Returns without refreshing, as no step is left to show.
            if (_wizardController.Wizards.Count == 0)
            {
                OnCompleted();
                return;
            }
            UpdateDisplay();
        }

        private void Validity_Changed(object sender, EventArgs e)
        {
            // Guards UpdateButtons, which dereferences ActiveWizard to read AllowCancel.
            if (_wizardController.ActiveWizard != null)
            {
                UpdateButtons();
            }
        }

        /// <summary>
        /// Finish depends on the validity of every wizard in the tree, which may change after the
        /// active step's.
        /// </summary>
        private void WatchValidity(IWizard wizard)
        {
            wizard.IsValid.ValueChanged += Validity_Changed;
            _watchedValidity.Add(wizard.IsValid);
            IParentWizard parentWizard = wizard as IParentWizard;
            if (parentWizard != null)
            {
                foreach (IWizard child in parentWizard.Children)
                {
                    // The recursion also reaches grandchildren, since any wizard in the tree can
                    // affect Finish.
                    WatchValidity(child);
                }
            }
        }

        private void UnwatchValidity()
        {
            foreach (BindableField<bool> isValid in _watchedValidity)
            {
                isValid.ValueChanged -= Validity_Changed;
            }
            _watchedValidity.Clear();
        }

        private void UpdateDisplay()
        {
            // Dropping the old subscriptions first means wizards removed from the tree no longer
            // refresh these buttons, and wizards that remain are not subscribed twice.
            UnwatchValidity();
            WatchValidity(_wizardController.ActiveWizard);

            IWizardStep step = _wizardController.ActiveStep;
            if (step != _shownStep)
            {
                if (_wizardBody != null)
                {
                    // The old body's hint is hidden before the body is removed, so it does not
                    // linger.
                    _wizardBody.HideDefaultTooltip();
                    // A link of the old body may still be inside its own click (one that opens
                    // a wizard), so the body is hidden now and disposed once that click is done.
                    WizardBody oldBody = _wizardBody;
                    oldBody.Visible = false;
                    // Without a handle, BeginInvoke would throw and no click can be pending, so
                    // the body is disposed at once.
                    if (IsHandleCreated)
                    {
                        BeginInvoke(new MethodInvoker(oldBody.Dispose));
                    }
                    else
                    {
                        oldBody.Dispose();
                    }
                }
                _shownStep = step;
                _titleLabel.Text = step.Title;
                // Only asked for when the step changes, so a body is fetched once each time a
                // different step becomes active.
                _wizardBody = step.GetWizardBody();
                _wizardBody.Dock = DockStyle.Fill;
                _bodyPanel.Controls.Add(_wizardBody);
                _wizardBody.ShowDefaultTooltip();
            }
            UpdateButtons();
        }

        private void UpdateButtons()
        {
            _backButton.Enabled = !_wizardController.OnFirstStep();
            _nextButton.Enabled = _wizardController.AllowNextOnActiveWizard();
            _finishButton.Enabled = _wizardController.CanActiveWizardBeFinished();
            // Cancel can be switched off for each wizard through AllowCancel.
            _cancelButton.Enabled = _wizardController.ActiveWizard.AllowCancel;
        }

        private void BackButton_Click(object sender, EventArgs e)
        {
            _wizardController.PreviousClicked();
        }

        private void NextButton_Click(object sender, EventArgs e)
        {
            _wizardController.NextClicked();
        }

        private void FinishButton_Click(object sender, EventArgs e)
        {
            _wizardController.FinishClicked();
        }

        private void CancelButton_Click(object sender, EventArgs e)
        {
            _wizardController.CancelClicked(false);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The controller outlives this control, so the Changed, step-validity and
                // tree-validity subscriptions are all dropped to stop it calling into a disposed
                // control.
                _wizardController.Changed -= WizardController_Changed;
                _wizardController.ActiveStepIsValidChanged.Changed -= Validity_Changed;
                UnwatchValidity();
            }
            base.Dispose(disposing);
        }
    }
}
