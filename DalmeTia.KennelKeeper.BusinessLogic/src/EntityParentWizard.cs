using DalmeTia.KennelKeeper.DataModel;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
	/// <summary>
	/// A wizard whose children are used in sequence to complete the wizard, based on an associated entity.
	/// </summary>
	public abstract class EntityParentWizard<T> : ParentWizard where T : Entity<T>, new()
	{
		/// <summary>
		/// Children built by derived constructors receive this same instance, so all of them edit
		/// one entity.
		/// </summary>
		private T _entity;

		protected EntityParentWizard(T entity)
		{
			_entity = entity;
		}

		protected T Entity
		{
			get { return _entity; }
		}
	}
}
