/*
 * Base for wizards that manage a list of people linked to a parent entity. Subclasses supply the
 * relationship collection, the person-side link and the choose step. This class keeps the
 * unremovable people and the exclusions for them. When a nested wizard that adds a person
 * finishes, it links that person to the parent.
 */
using DalmeTia.KennelKeeper.DataModel;
using DalmeTia.KennelKeeper.Binding;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
  public abstract class PersonChildListWizard<TParent> :
    EntityLeafWizard<TParent>
    where TParent : Entity<TParent>, new()
  {
    private string _addChildPersonWizardStepTitle;
    private Person[] _otherExclusions;
    private Person[] _unremovableChildren;

    protected abstract MultiRelationship<TParent, Person> Children { get; }

    protected abstract IRelationship<Person, TParent> GetChildRelationshipType(
      Person child);

    protected abstract string ChooseStepTitle();

    protected abstract ChooseChildPersonWizardStep<TParent> CreateChooseChildPersonWizardStep();

    protected PersonChildListWizard(
      TParent entity,
      string addChildPersonWizardStepTitle,
      Person[] unremovableChildren,
      params Person[] otherExclusions) :
      base(entity)
    {
      _addChildPersonWizardStepTitle = addChildPersonWizardStepTitle;
      _unremovableChildren = unremovableChildren;
      _otherExclusions = otherExclusions;
    }

    /// <summary>
    /// Handles both ways a person can arrive: chosen in a SelectRelatedPersonWizard, which yields
    /// null unless it ended on its choose step, or created in an AddRelatedPersonWizard. Either way
    /// the wizard returns to its first step.
    /// </summary>
    public override NewWizardCompletedResult OnNewWizardCompleted(IWizard newWizard)
    {
      SelectRelatedPersonWizard<TParent> selectRelatedPersonWizard = newWizard as SelectRelatedPersonWizard<TParent>;
      if (selectRelatedPersonWizard != null && selectRelatedPersonWizard.SelectedPerson != null)
      {
        Children.Relate(GetChildRelationshipType(selectRelatedPersonWizard.SelectedPerson));
      }

      AddRelatedPersonWizard addRelatedPersonWizard = newWizard as AddRelatedPersonWizard;
      if (addRelatedPersonWizard != null)
      {
        Children.Relate(GetChildRelationshipType(addRelatedPersonWizard.Person));
      }

      return NewWizardCompletedResult.GoToFirstStep;
    }

    protected Person[] UnremovableChildren
    {
      get
      {
        return _unremovableChildren;
      }
    }

    protected Person[] OtherExclusions
    {
      get
      {
        return _otherExclusions;
      }
    }
  }
}
