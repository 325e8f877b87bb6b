/*
 * Lets the user pick one news entry from a list and then swaps in a JournalWizard instead of
 * adding steps of its own. Next sets a flag and requests a replacement, so GetReplacementWizard
 * passes the chosen entry to the JournalWizard. Without the flag, and in GetNewWizard, an empty
 * JournalWizard is built. After the replacement completes, the wizard goes back to its first step.
 */
using DalmeTia.KennelKeeper.DataModel;

using DalmeTia.KennelKeeper.Binding;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
    public sealed class ChooseJournalToEditWizard : LeafWizard
    {
        private BindableField< Journal > _selectedJournal;
        private BindableField< bool > _isValid;
        /// <summary>
        /// Stays true after the first Next, since nothing in this class clears it.
        /// </summary>
        private bool _nextclicked;
        
        public ChooseJournalToEditWizard()
        {
            _selectedJournal = new BindableField< Journal >( null );
        }
        
        public override IWizardStep GetFirstStep()
        {
            return new ChooseJournalWizardStep( "Choose the news entry to edit", _selectedJournal, new Tip[] { ChooseFromListWizardStep.CreateChooseItemFromListTip( "news entry", false, true ) } );
        }
        
        public override string OutlineText
        {
            get
            {
                return "Edit a news entry";
            }
        }

		public override bool HasNextStep
        {
            get
            {
                return true;
            }
        }

        public override NextClickedResult NextClicked()
        {
            _nextclicked = true;
            return NextClickedResult.ReplacementWizard;
        }

        public override Wizard GetReplacementWizard()
        {
			if (_nextclicked)
				return new JournalWizard ( _selectedJournal.Value );
			else
				return new JournalWizard ();
		}

        /// <summary>
        /// Created with false on first read, and nothing in this class changes its value.
        /// </summary>
        public override BindableField<bool> IsValid
        {
            get
            {
                if ( _isValid == null )
                    _isValid = new BindableField< bool >( false );
                    
                return _isValid;
            }
        }
		
		public override NewWizardCompletedResult OnNewWizardCompleted ( IWizard newWizard )
		{
			return NewWizardCompletedResult.GoToFirstStep;
		}
		
		public override Wizard GetNewWizard ()
		{
			return new JournalWizard();
		}
	}
}
