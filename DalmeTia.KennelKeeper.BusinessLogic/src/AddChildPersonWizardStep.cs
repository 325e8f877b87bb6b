/*
 * Presents a two-option command-link step that asks whether the person for a relationship is
 * already in the store or must be added new. The constructor creates both options once.
 * CreateOptions and the two public properties hand out those same instances, so a reference check
 * against SelectedOption tells which one was chosen. Tips returns a single question and answer for
 * a user who cannot tell whether the person exists.
 */
using System.Collections.Generic;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
    /// <summary>
    /// Yes/No step deciding whether to pick an existing person or add a new one; the title names the
    /// relationship being filled.
    /// </summary>
    public sealed class AddChildPersonWizardStep : CommandLinkWizardStep
    {
        private string _title;
        private CommandLinkWizardStep.Option _choosePersonAlreadyInKennelKeeperOption;
        private CommandLinkWizardStep.Option _enterPersonNotAlreadyInKennelKeeperOption;

        public AddChildPersonWizardStep(string title)
            : base()
        {
            // The options are built before SelectedOption is set, because the preselection refers
            // to one of them.
            _title = title;
            _choosePersonAlreadyInKennelKeeperOption = new CommandLinkWizardStep.Option("Yes", "Select a person that is already in Kennel Keeper.");
            _enterPersonNotAlreadyInKennelKeeperOption = new CommandLinkWizardStep.Option("No", "Add a new person into Kennel Keeper.");
            // "No" is preselected, as on the picture step.
            this.SelectedOption = _enterPersonNotAlreadyInKennelKeeperOption;
        }

        public override string Title
        {
            get { return _title; }
        }

        protected override CommandLinkWizardStep.Option[] CreateOptions()
        {
            // Yes comes before No. Each call builds a new array that holds the same two option
            // instances.
            return new CommandLinkWizardStep.Option[] { _choosePersonAlreadyInKennelKeeperOption, _enterPersonNotAlreadyInKennelKeeperOption };
        }

        /// <summary>
        /// Callers compare SelectedOption against these instances by reference.
        /// </summary>
        public CommandLinkWizardStep.Option ChoosePersonAlreadyInKennelKeeperOption
        {
            get { return _choosePersonAlreadyInKennelKeeperOption; }
        }

        public CommandLinkWizardStep.Option EnterPersonNotAlreadyInKennelKeeperOption
        {
            get { return _enterPersonNotAlreadyInKennelKeeperOption; }
        }

        public override List<Tip> Tips
        {
            get
            {
                // A new list is built on every read, so changes made to a returned list are not
                // kept.
                return new List<Tip>()
                {
                    new Tip("What should I do if I am not sure if the person is already in Kennel Keeper?", "If you are not sure if the person is already in Kennel Keeper, choose \"Yes\". This will bring up a screen that can be used to search for all people that are in Kennel Keeper. If the person is not in that list, there is a link on that screen that will allow you to enter a new person."),
                };
            }
        }
    }
}
