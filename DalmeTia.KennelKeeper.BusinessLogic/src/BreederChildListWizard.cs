/*
 * Drives the list of breeders attached to a dog. The first step shows the current breeders, adding
 * one starts a SelectBreederWizard, and the base class links the person picked or created back
 * through Breeders and BredDogs. The excluded people are passed to the breeder filter so they are
 * left out of the choice.
 */
using DalmeTia.KennelKeeper.DataModel;
using System.Globalization;
using DalmeTia.KennelKeeper.Binding;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
  public sealed class BreederChildListWizard :
    PersonChildListWizard<Dog>
  {
    public BreederChildListWizard(Dog entity, Person[] unremovableChildren, params Person[] otherExclusions) :
      base(entity, "Is the breeder already in Kennel Keeper?", unremovableChildren, otherExclusions)
    {
    }

    public override string OutlineText
    {
      get { return "Breeders"; }
    }

    protected override MultiRelationship<Dog, Person> Children
    {
      get { return Entity.Breeders; }
    }

    public override IWizardStep GetFirstStep()
    {
      return new BreederChildListWizardStep(Entity, UnremovableChildren);
    }

    /// <summary>
    /// Gives the person-side relationship that the base class passes to Entity.Breeders.Relate when
    /// a breeder is added.
    /// </summary>
    protected override IRelationship<Person, Dog> GetChildRelationshipType(Person child)
    {
      return child.BredDogs;
    }

    protected override string ChooseStepTitle()
    {
      return string.Format(CultureInfo.InvariantCulture, "Choose breeder of {0}", Entity.GetDisplayName());
    }

    /// <summary>
    /// Starts a fresh selection wizard for one more breeder, giving it no extra exclusions.
    /// </summary>
    public override Wizard GetNewWizard()
    {
      return new SelectBreederWizard(Entity, new Person[0]);
    }

    protected override ChooseChildPersonWizardStep<Dog> CreateChooseChildPersonWizardStep()
    {
      return new ChooseChildPersonWizardStep<Dog>(
        ChooseStepTitle(),
        new BreederFilterSettings(Entity, OtherExclusions),
        new Tip[]
          {
            ChooseFromListWizardStep.CreateChooseItemFromListTip("breeder", false, true),
          });
    }
  }
}
