using System;
using DalmeTia.KennelKeeper.Binding.Controls;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
    /// <summary>
    /// Shows one command link per option of a CommandLinkWizardStep. Clicking a link picks that
    /// option and moves on at once, since the step never enables Next.
    /// </summary>
    public partial class CommandLinkWizardBody : WizardBody
    {
        private CommandLinkWizardStep _step;

        public CommandLinkWizardBody()
        {
            InitializeComponent();
        }

        public CommandLinkWizardBody(CommandLinkWizardStep step)
        {
            InitializeComponent();
            _step = step;

            foreach (CommandLinkWizardStep.Option option in _step.Options)
            {
                CommandLink commandLink = new CommandLink();
                commandLink.Text = option.Text;
                commandLink.SupplementalExplanation = option.SupplementalExplanation;
                commandLink.Width = 400;
                commandLink.Tag = option;
                commandLink.Click += new EventHandler(commandLink_Click);
                _commandLinkFlowLayoutPanel.Controls.Add(commandLink);
            }
        }

        private void commandLink_Click(object sender, EventArgs e)
        {
            _step.SelectedOption = ((CommandLink)sender).Tag;
            ApplicationController.WizardController.NextClicked();
        }
    }
}
