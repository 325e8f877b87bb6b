/*
 * Creates a news entry through two child wizards run in order, text first and then pictures, both
 * editing the same Journal entity.
 */
using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.Binding.Controls;
using DalmeTia.KennelKeeper.DataModel;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
	/// <summary>
	/// A wizard used to create a journal entry.
	/// </summary>
	public sealed class JournalWizard : EntityParentWizard<Journal>
	{
		public JournalWizard()
			: this(DataStore.Journal.CreateEntity())
		{
		}

		public JournalWizard(Journal journal)
			: base(journal)
		{
			Children.Add(new JournalTextWizard(Entity)); 
			// The pictures child starts with null and an empty picture array.
			Children.Add(new JournalPictureChildListWizard(Entity, null, new JournalPicture[] { }));
		}

		public override string OutlineText
		{
			get { return "News Entry"; }
		}
	}
}
