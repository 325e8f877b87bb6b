namespace DalmeTia.KennelKeeper.BusinessLogic
{
	/// <summary>
	/// Which parent of a dog a wizard or page works on.
	/// </summary>
	public enum ParentType
	{
		Sire,
		Dam,

		// The Simple template's names.
		Child = Sire,

		// The Categorized template's names.
		Father = Sire,
		Mother = Dam
	}
}
