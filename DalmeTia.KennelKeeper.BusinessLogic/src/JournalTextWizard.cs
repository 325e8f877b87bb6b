using System;
using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.Binding.Controls;
using DalmeTia.KennelKeeper.DataModel;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
    /// <summary>
    /// Single-step wizard for a news entry's date, subject and text. A dog link asked for in the
    /// editor runs the dog chooser; the chosen or added dog's page link replaces the selection.
    /// </summary>
    public sealed class JournalTextWizard : EntityLeafWizard<Journal>
    {
        private HtmlSelection _linkSelection;

        public JournalTextWizard(Journal journal)
            : base(journal)
        {
        }

        public override IWizardStep GetFirstStep()
        {
            return new JournalTextWizardStep(Entity);
        }

        public override string OutlineText
        {
            get { return "Text"; }
        }

        public override Wizard GetNewWizard()
        {
            _linkSelection = ((JournalTextWizardStep)ActiveStep).LinkSelection;
            return new SelectDogForLinkWizard<Journal>(Entity);
        }

        /// <summary>
        /// Dog pages are named after the dog's Id ("{Id}.html", as the news pages expect); an empty
        /// selection takes the dog's name as the link text. No dog leaves the text as it was.
        /// </summary>
        public override NewWizardCompletedResult OnNewWizardCompleted(IWizard newWizard)
        {
            Dog dog = null;

            SelectDogForLinkWizard<Journal> selectDogForLinkWizard = newWizard as SelectDogForLinkWizard<Journal>;
            if (selectDogForLinkWizard != null)
            {
                dog = selectDogForLinkWizard.SelectedDog;
            }

            AddRelatedDogWizard addRelatedDogWizard = newWizard as AddRelatedDogWizard;
            if (addRelatedDogWizard != null)
            {
                dog = addRelatedDogWizard.Dog;
            }

            if (dog != null)
            {
                string linkText = String.IsNullOrEmpty(_linkSelection.Text) ? dog.GetDisplayName() : _linkSelection.Text;
                Entity.JournalEntry.Value = HtmlUtilities.ReplaceHtml(Entity.JournalEntry.Value, _linkSelection.Bookmark,
                    "<A href=\"" + dog.Id.ToString() + ".html\">" + linkText + "</A>");
            }

            return NewWizardCompletedResult.GoToFirstStep;
        }
    }
}
