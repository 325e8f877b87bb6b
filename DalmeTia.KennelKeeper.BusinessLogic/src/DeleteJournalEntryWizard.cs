/*
 * Deletes a chosen news (journal) entry in two steps: a list step that writes the user's choice
 * into the shared _selectedJournal field, then a confirmation step built from that choice.
 * HasNextStep, NextClicked and FinishClicked each branch on which step is active. Next on the list
 * step advances, Next on a later step deletes the entry and completes, and Finish deletes only
 * while the confirmation step is showing. IsValid lets the wizard finish only once the
 * confirmation step is active.
 */
using System;

using DalmeTia.KennelKeeper.DataModel;
using DalmeTia.KennelKeeper.Binding;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
	/// <summary>
	/// A wizard used to delete a news entry.
	/// </summary>
	public class DeleteJournalEntryWizard : LeafWizard
	{
		/// <summary>
		/// Set by the list step and read by GetNextStep and the deletion calls.
		/// </summary>
		private BindableField<Journal> _selectedJournal;
		/// <summary>
		/// Created lazily on first read of IsValid.
		/// </summary>
		private CalculatedBindableField<bool> _isValid;

		public DeleteJournalEntryWizard()
		{
			// Starts with no selection, so GetNextStep may only run after an entry is chosen,
			// since it reads members of Value.
			_selectedJournal = new BindableField<Journal>(null);
		}

		public override IWizardStep GetFirstStep()
		{
			// Passing the shared field is what makes the user's choice visible to the later steps.
			return new ChooseJournalEntryToDeleteWizardStep("Choose the news entry to delete", _selectedJournal,
				ChooseFromListWizardStep.CreateChooseItemFromListTip("journal entry to delete", false, true));
		}

		public override string OutlineText
		{
			get { return "Delete a news entry"; }
		}

		public override bool HasNextStep
		{
			get
			{
				// Only the list step leads further, so the confirmation step is the last one.
				IWizardStep activeStep = ActiveStep;
				ChooseJournalEntryToDeleteWizardStep chooseJournalEntryToDeleteWizardStep = activeStep as ChooseJournalEntryToDeleteWizardStep;

				if (chooseJournalEntryToDeleteWizardStep != null)
				{
					return true;
				}

				return false;
			}
		}

		public override NextClickedResult NextClicked()
		{
			IWizardStep activeStep = ActiveStep;
			ChooseJournalEntryToDeleteWizardStep chooseJournalEntryToDeleteWizardStep = activeStep as ChooseJournalEntryToDeleteWizardStep;

			// From the list step Next only advances, and from any other step it deletes the
			// selection and completes.
			if (chooseJournalEntryToDeleteWizardStep != null)
			{
				return NextClickedResult.NextStep;
			}

			// This is a leaf so we got to the last step.
			DeleteJournal(_selectedJournal.Value);
			return NextClickedResult.WizardCompleted;
		}

		public override FinishClickedResult FinishClicked()
		{
			IWizardStep activeStep = ActiveStep;
			ConfirmDeletionWizardStep<Journal> confirmDeletionWizardStep = activeStep as ConfirmDeletionWizardStep<Journal>;

			// Finish on any other step closes the wizard without deleting.
			if (confirmDeletionWizardStep != null)
			{
				DeleteJournal(_selectedJournal.Value);
			}

			return FinishClickedResult.WizardCompleted;
		}

		public override IWizardStep GetNextStep()
		{
			// The label is recalculated whenever the entry's DateTime or JournalSubject changes,
			// the two fields given as dependencies.
			return new ConfirmDeletionWizardStep<Journal>(_selectedJournal.Value,
				new CalculatedBindableField<string>(delegate()
				{
					// A dated entry shows its short date with no time, then ": " and the subject,
					// and an undated entry shows only the subject.
					return _selectedJournal.Value.DateTime.Value.HasValue ?
						_selectedJournal.Value.DateTime.Value.Value.Date.ToShortDateString() + ": " + _selectedJournal.Value.JournalSubject.Value :
						_selectedJournal.Value.JournalSubject.Value;
				}, _selectedJournal.Value.DateTime, _selectedJournal.Value.JournalSubject),
				"news entry");
		}

		public override BindableField<bool> IsValid
		{
			get
			{
				if (_isValid == null)
				{
					// Recalculated on wizard controller changes. It is true only when steps exist
					// and the confirmation step is active, so the list step alone never allows
					// finishing.
					_isValid = new CalculatedBindableField<bool>(delegate()
					{
						return Steps.Count > 0 && ActiveStep is ConfirmDeletionWizardStep<Journal>;
					}, ApplicationController.WizardController);
				}

				return _isValid;
			}
		}

		private static void DeleteJournal(Journal journal)
		{
			journal.Delete();
		}
	}
}
