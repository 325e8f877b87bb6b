using DalmeTia.KennelKeeper.DataModel;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
	/// <summary>
	/// Returns the child's end of the relationship, which the parent's end relates or unrelates.
	/// </summary>
	public delegate IRelationship<TChild, TParent> GetChildRelationshipType<TParent, TChild>(TChild child)
		where TParent : Entity<TParent>, new()
		where TChild : Entity<TChild>, new();
}
