/*
 * Offers two fixed choices, creating or opening a data file. Both options are built once in the
 * constructor and returned by CreateOptions and by the two properties, so the picked option can be
 * told apart by reference, as DataFileWizard.GetNextStep does with SelectedOption.
 */
namespace DalmeTia.KennelKeeper.BusinessLogic
{
    /// <summary>
    /// First step of the data-file wizard: create a new data file or open an existing one.
    /// </summary>
    public sealed class CreateOrOpenDataFileWizardStep : CommandLinkWizardStep
    {
        private CommandLinkWizardStep.Option _createDataFileOption;
        private CommandLinkWizardStep.Option _openDataFileOption;

        public CreateOrOpenDataFileWizardStep()
        {
            _createDataFileOption = new CommandLinkWizardStep.Option("Create a new data file", "Choose this to start with no data, for example on the first use.");
            _openDataFileOption = new CommandLinkWizardStep.Option("Open an existing data file", "Choose this to use a data file that you have used before.");
        }

        public override string Title
        {
            get { return "Choose the data file"; }
        }

        /// <summary>
        /// Must hand out the same instances the properties return; new ones would match neither in
        /// a reference comparison.
        /// </summary>
        protected override CommandLinkWizardStep.Option[] CreateOptions()
        {
            return new CommandLinkWizardStep.Option[] { _createDataFileOption, _openDataFileOption };
        }

        public CommandLinkWizardStep.Option CreateDataFileOption
        {
            get { return _createDataFileOption; }
        }

        public CommandLinkWizardStep.Option OpenDataFileOption
        {
            get { return _openDataFileOption; }
        }
    }
}
