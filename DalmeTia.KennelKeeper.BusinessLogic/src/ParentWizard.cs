using System.Collections.Generic;


namespace DalmeTia.KennelKeeper.BusinessLogic
{
	/// <summary>
	/// A wizard whose children are used in sequence to complete the wizard.
	/// </summary>
	public abstract class ParentWizard : Wizard, IParentWizard
	{
		/// <summary>
		/// Set from outside through ActiveChild; this class does not keep it in step with Children.
		/// </summary>
		private IWizard _activeChild;
		private List<IWizard> _children = new List<IWizard>();

		protected ParentWizard()
		{
		}

		/// <summary>
		/// The list returned is the live backing list, so callers add children directly to it.
		/// </summary>
		public IList<IWizard> Children
		{
			get { return _children; }
		}

		public IWizard ActiveChild
		{
			get { return _activeChild; }
			set { _activeChild = value; }
		}
	}
}
