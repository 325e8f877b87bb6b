using System.Windows.Forms;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
	/// <summary>
	/// The user interface a wizard step shows in the wizard's body area. Not abstract, so the
	/// designer can create it.
	/// </summary>
	public class WizardBody : UserControl
	{
		private ToolTip _defaultToolTip = new ToolTip();

		public WizardBody()
		{
		}

		/// <summary>
		/// Tooltip a body uses to point the user at its most likely next action.
		/// </summary>
		protected ToolTip DefaultToolTip
		{
			get { return _defaultToolTip; }
		}

		/// <summary>
		/// Shows the body's default hint; the base body has none.
		/// </summary>
		public virtual void ShowDefaultTooltip()
		{
		}

		/// <summary>
		/// Hides what ShowDefaultTooltip showed.
		/// </summary>
		public virtual void HideDefaultTooltip()
		{
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				_defaultToolTip.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
