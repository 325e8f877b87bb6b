/*
 * Provides a list step for picking one journal entry from the journal store, narrowed by filter
 * settings bound to subject, entry and date boxes. A second variant of the step hides the add
 * link. The selected journal lives in one bindable field, which is shared by the list view
 * settings and the validity check. As a result, a pick in the list flips the step to valid. The
 * list view settings are built lazily on first use and disposed with the step.
 */
using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.Binding.Controls;
using DalmeTia.KennelKeeper.Binding.Collections;
using DalmeTia.KennelKeeper.DataModel;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
	public class ChooseJournalWizardStep : ChooseFromListWizardStep
	{
		BindableField<Journal> _selectedJournal;
		string _title;
		JournalFilterSettings _filterSettings;
		bool _disposed;

		public ChooseJournalWizardStep(string title)
			: this(title,
					new JournalFilterSettings(),
					new Tip[] { })
		{
		}

		public ChooseJournalWizardStep(string title, BindableField<Journal> selectedJournal, params Tip[] tips)
			: this(title,
					selectedJournal,
					new JournalFilterSettings(),
					tips)
		{
		}
		/// <summary>
		/// Without a caller-supplied field, the selection starts empty in a field of its own, so
		/// the step stays invalid until a journal is picked.
		/// </summary>
		public ChooseJournalWizardStep(string title, JournalFilterSettings filterSettings, params Tip[] tips)
			: this(title,
					new BindableField<Journal>(null),
					filterSettings,
					tips)
		{
		}
		public ChooseJournalWizardStep(string title,
			BindableField<Journal> selectedJournal,
			JournalFilterSettings filterSettings,
			params Tip[] tips)
			: base(tips)
		{
			_title = title;
			_selectedJournal = selectedJournal;
			_filterSettings = filterSettings;
		}

		BindableField<bool> _isValid;

		JournalListViewSettings _journalListViewSettings;
		/// <summary>
		/// Built once and reused afterwards. Dispose releases it only if it was ever created.
		/// </summary>
		protected override BindableListViewSettings BindableListViewSettings
		{
			get
			{
				if (_journalListViewSettings == null)
				{
					_journalListViewSettings = new JournalListViewSettings(_selectedJournal, _filterSettings);
				}
				return _journalListViewSettings;
			}
		}

		BindableField<string> _addLinkLabelTextBindableField;
		protected override IBindableField<string> AddLinkLabelTextBindableField
		{
			get
			{
				if (_addLinkLabelTextBindableField == null)
				{
					// Built on first access and then shared by every later call.
					_addLinkLabelTextBindableField = new BindableField<string>("Add a new news entry");
				}
				return _addLinkLabelTextBindableField;
			}
		}

		public override string Title
		{
			get
			{
				return _title;
			}
		}

		/// <summary>
		/// Each call builds a new filter body, but it binds to the same filter settings the list
		/// view filters by, so edits in these boxes narrow that list.
		/// </summary>
		protected override ListFilterBody GetListFilterBody()
		{
			JournalListFilterBody journalListFilterBody = new JournalListFilterBody();
			journalListFilterBody.JournalSubjectLabeledBindableTextBox.Bind(_filterSettings.JournalSubjectLabeledBindableTextBoxSettings);
			journalListFilterBody.JournalEntryLabeledBindableTextBox.Bind(_filterSettings.JournalEntryLabeledBindableTextBoxSettings);
			journalListFilterBody.DateTimeLabeledBindableDatePicker.Bind(_filterSettings.DateTimeLabeledBindableTextBox);
			return journalListFilterBody;
		}

		public BindableField<Journal> SelectedJournal
		{
			get
			{
				return _selectedJournal;
			}
		}

		public override BindableField<bool> IsValid
		{
			get
			{
				if (_isValid == null)
				{
					// Recomputed whenever the selected journal field changes. It is true exactly
					// when a journal is selected, and false for a null value.
					_isValid =
						new CalculatedBindableField<bool>(
							delegate()
							{
                                return _selectedJournal.Value != null;
							}, _selectedJournal);
				}
				return _isValid;
			}
		}

		#region Dispose

		protected override void Dispose(bool disposing)
		{
			// The flag stops a second call from disposing the list view settings twice, while the
			// base dispose still runs on every call.
			if (disposing && (!_disposed))
			{
				if (_journalListViewSettings != null)
				{
					_journalListViewSettings.Dispose();
				}
				_disposed = true;
			}
			base.Dispose(disposing);
		}
		#endregion
	}

	/// <summary>
	/// Same journal picker, built with fresh filter settings and with the add link hidden.
	/// </summary>
	public class ChooseJournalEntryToDeleteWizardStep : ChooseJournalWizardStep
	{
		public ChooseJournalEntryToDeleteWizardStep(string title, BindableField<Journal> selectedJournal, params Tip[] tips)
			: base(title,
					selectedJournal,
					new JournalFilterSettings(),
					tips)
		{
		}

		protected override bool HideAddLinkLabel
		{
			get
			{
				return true;
			}
		}
	}
}
