/*
 * Base for wizards that manage the dogs related to a parent entity; subclasses supply the
 * relationship collection and the choose step, and each completed sub-wizard that picked or added
 * a dog is turned into a new relationship.
 */
using DalmeTia.KennelKeeper.DataModel;
using DalmeTia.KennelKeeper.BusinessLogic;
using DalmeTia.KennelKeeper.Binding;
namespace DalmeTia.KennelKeeper.BusinessLogic
{
	public abstract class DogChildListWizard<TParent> 
							: EntityLeafWizard<TParent> where TParent : Entity<TParent>, new()
	{
		private Dog[] _otherExclusions;
		private Dog[] _unremovableChildren;

		protected abstract MultiRelationship<TParent, Dog> Children {get;}
		protected abstract IRelationship<Dog, TParent> GetChildRelationshipType(Dog child);
		protected abstract string ChooseStepTitle();
		protected abstract ChooseChildDogWizardStep<TParent> CreateChooseChildDogWizardStep();
		
		/// <summary>
		/// With no extra arguments, otherExclusions is an empty array; both arrays are kept by
		/// reference, not copied.
		/// </summary>
		protected DogChildListWizard(TParent entity, Dog[] unremovableChildren, params Dog[] otherExclusions) : base(entity)
		{
			_unremovableChildren = unremovableChildren;
			_otherExclusions = otherExclusions;
		}
		
		public override NewWizardCompletedResult OnNewWizardCompleted(IWizard newWizard)
		{
			SelectRelatedDogWizard<TParent> selectRelatedDogWizard;
			selectRelatedDogWizard = newWizard as SelectRelatedDogWizard<TParent>;
			// A select wizard whose SelectedDog is null relates nothing.
			if(selectRelatedDogWizard != null)
				if(selectRelatedDogWizard.SelectedDog != null)
				{
					Children.Relate(this.GetChildRelationshipType(selectRelatedDogWizard.SelectedDog));
				}
			
			
			AddRelatedDogWizard addRelatedDogWizard;
			addRelatedDogWizard = newWizard as AddRelatedDogWizard;
			if(addRelatedDogWizard != null)
			{
				Children.Relate(this.GetChildRelationshipType(addRelatedDogWizard.Dog));
			}

			// Every outcome, including an unrecognised wizard type, sends the user back to the
			// first step.
			return NewWizardCompletedResult.GoToFirstStep;
		}

		
		protected Dog[] UnremovableChildren
		{
			get{return _unremovableChildren;}
		}
		protected Dog[] OtherExclusions
		{
			get{return _otherExclusions;}
		}

	}
}
