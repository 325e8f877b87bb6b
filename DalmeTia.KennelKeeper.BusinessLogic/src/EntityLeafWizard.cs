using DalmeTia.KennelKeeper.DataModel;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
	/// <summary>
	/// A wizard that has a single path for completion based on an associated entity.
	/// </summary>
	public abstract class EntityLeafWizard<T> : LeafWizard where T : Entity<T>, new()
	{
		/// <summary>
		/// Fixed at construction; the leaf wizard always works on this one entity.
		/// </summary>
		private T _entity;

		protected EntityLeafWizard(T entity)
		{
			_entity = entity;
		}

		protected T Entity
		{
			get { return _entity; }
		}
	}
}
