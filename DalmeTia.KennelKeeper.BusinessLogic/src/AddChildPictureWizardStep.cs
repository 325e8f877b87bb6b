/*
 * A wizard step that asks whether a picture is already in Kennel Keeper and offers two choices:
 * Yes to pick an existing picture, No to enter a new one. The constructor creates both options
 * once. CreateOptions and the two public properties all return those same instances, so a wizard
 * can tell which choice was made by comparing SelectedOption with a property. No starts out
 * selected, and one tip tells unsure users to choose Yes.
 */
using System.Collections.Generic;
using DalmeTia.KennelKeeper.DataModel;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
    public sealed class AddChildPictureWizardStep : CommandLinkWizardStep
    {
        private CommandLinkWizardStep.Option _choosePictureAlreadyInKennelKeeperOption;
        private CommandLinkWizardStep.Option _enterPictureNotAlreadyInKennelKeeperOption;


        public AddChildPictureWizardStep()
            : base()
        {
            _choosePictureAlreadyInKennelKeeperOption = new CommandLinkWizardStep.Option("Yes", "Select a picture that is already in Kennel Keeper.");
            _enterPictureNotAlreadyInKennelKeeperOption = new CommandLinkWizardStep.Option("No", "Add a new picture into Kennel Keeper.");
            // No starts out selected, so until the user picks something the step stands for
            // entering a new picture.
            this.SelectedOption = _enterPictureNotAlreadyInKennelKeeperOption;
        }


        public override string Title
        {
            get { return "Is the picture already in Kennel Keeper?"; }
        }


        protected override CommandLinkWizardStep.Option[] CreateOptions()
        {
            // Yes comes first and No second, and these are the field instances, not copies, so
            // comparing SelectedOption with ChoosePictureAlreadyInKennelKeeperOption or
            // EnterPictureNotAlreadyInKennelKeeperOption still works.
            return new CommandLinkWizardStep.Option[] { _choosePictureAlreadyInKennelKeeperOption, _enterPictureNotAlreadyInKennelKeeperOption};
        }


        public CommandLinkWizardStep.Option ChoosePictureAlreadyInKennelKeeperOption
        {
            get { return _choosePictureAlreadyInKennelKeeperOption; }
        }


        public CommandLinkWizardStep.Option EnterPictureNotAlreadyInKennelKeeperOption
        {
            get { return _enterPictureNotAlreadyInKennelKeeperOption; }
        }


        public override List<Tip> Tips
        {
            get
            {
                // Each get builds a new list, so changes a caller makes to the returned list are
                // not kept.
                return new List<Tip>()
                {
                    new Tip("What should I do if I am not sure if the picture is already in Kennel Keeper?", "If you are not sure if the picture is already in Kennel Keeper, choose \"Yes\". This will bring up a screen that can be used to search for all pictures that are in Kennel Keeper. If the picture is not in that list, there is a link on that screen that will allow you to enter a new picture."),
                };
            }
        }
    }
}
