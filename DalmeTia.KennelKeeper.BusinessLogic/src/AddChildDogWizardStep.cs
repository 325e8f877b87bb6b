/*
 * Presents a two-option command-link step that asks whether the dog for a relationship is already
 * in the store or must be entered new. Both options are created once in the constructor.
 * CreateOptions and the two public properties reuse those same instances, so the one a caller
 * finds in SelectedOption can be matched against them. Tips returns a single question and answer
 * for the case where the user is unsure.
 */
using System.Collections.Generic;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
    /// <summary>
    /// Yes/No step deciding whether to pick an existing dog or add a new one; the title names the
    /// relationship being filled.
    /// </summary>
    public sealed class AddChildDogWizardStep : CommandLinkWizardStep
    {
        private string _title;
        private CommandLinkWizardStep.Option _chooseDogAlreadyInKennelKeeperOption;
        private CommandLinkWizardStep.Option _enterDogNotAlreadyInKennelKeeperOption;

        public AddChildDogWizardStep(string title)
            : base()
        {
            // The options are built before SelectedOption is set, because the preselection refers
            // to one of them.
            _title = title;
            _chooseDogAlreadyInKennelKeeperOption = new CommandLinkWizardStep.Option("Yes", "Select a dog that is already in Kennel Keeper.");
            _enterDogNotAlreadyInKennelKeeperOption = new CommandLinkWizardStep.Option("No", "Add a new dog into Kennel Keeper.");
            // "No" is preselected, as on the picture step.
            this.SelectedOption = _enterDogNotAlreadyInKennelKeeperOption;
        }

        public override string Title
        {
            get { return _title; }
        }

        protected override CommandLinkWizardStep.Option[] CreateOptions()
        {
            // Yes is listed before No. The array is new on each call but always holds the same two
            // option instances.
            return new CommandLinkWizardStep.Option[] { _chooseDogAlreadyInKennelKeeperOption, _enterDogNotAlreadyInKennelKeeperOption };
        }

        /// <summary>
        /// Callers compare SelectedOption against these instances by reference.
        /// </summary>
        public CommandLinkWizardStep.Option ChooseDogAlreadyInKennelKeeperOption
        {
            get { return _chooseDogAlreadyInKennelKeeperOption; }
        }

        public CommandLinkWizardStep.Option EnterDogNotAlreadyInKennelKeeperOption
        {
            get { return _enterDogNotAlreadyInKennelKeeperOption; }
        }

        public override List<Tip> Tips
        {
            get
            {
                // A new list is built on every read, so changes made to a returned list are not
                // kept.
                return new List<Tip>()
                {
                    new Tip("What should I do if I am not sure if the dog is already in Kennel Keeper?", "If you are not sure if the dog is already in Kennel Keeper, choose \"Yes\". This will bring up a screen that can be used to search for all dogs that are in Kennel Keeper. If the dog is not in that list, there is a link on that screen that will allow you to enter a new dog."),
                };
            }
        }
    }
}
