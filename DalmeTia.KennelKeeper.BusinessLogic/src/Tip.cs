namespace DalmeTia.KennelKeeper.BusinessLogic
{
	/// <summary>
	/// A help tip: the title is listed beside the wizard, the text shown when it is clicked.
	/// </summary>
	public class Tip
	{
		private string _title;
		private string _text;

		public Tip(string title, string text)
		{
			_title = title;
			_text = text;
		}

		public string Title
		{
			get { return _title; }
		}

		public string Text
		{
			get { return _text; }
		}
	}
}
