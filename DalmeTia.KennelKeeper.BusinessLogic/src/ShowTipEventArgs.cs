using System;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
	/// <summary>
	/// Carries the tip the user asked to see.
	/// </summary>
	public class ShowTipEventArgs : EventArgs
	{
		private Tip _tip;

		public ShowTipEventArgs(Tip tip)
		{
			_tip = tip;
		}

		public Tip Tip
		{
			get { return _tip; }
		}
	}
}
