using DalmeTia.KennelKeeper.DataModel;

namespace DalmeTia.KennelKeeper.BusinessLogic {
	/// <summary>
	/// Represent an entity wizard step.
	/// </summary>
	/// <typeparam name="T">Entity type.</typeparam>
	public abstract class EntityWizardStep<T> : WizardStep where T : Entity<T>, new() {
		private T _entity;
		/// <summary>
		/// Creates a new EntityWizardStep instance.
		/// </summary>
		/// <param name="entity">The entity that will be edited by the user in this wizard step.</param>
		protected EntityWizardStep(T entity) {
			// The entity is stored as given, without a null check; the step edits this same
			// instance.
			_entity = entity;
		}
		/// <summary>
		/// Gets the entity that will be edited by the user in this wizard step.
		/// </summary>
		protected T Entity {
			get { return _entity; }
		}
	}
}
