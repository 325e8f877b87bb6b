/*
 * Fits the generic person child-list wizard to a dog's owners. The first step lists the current
 * owners, a chooser step offers persons that pass OwnerFilterSettings, and GetNewWizard opens the
 * owner selection wizard. Persons are linked through their OwnedDogs relationship.
 */
using DalmeTia.KennelKeeper.DataModel;
using System.Globalization;
using DalmeTia.KennelKeeper.Binding;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
  /// <summary>
  /// Edits the owners of a dog, as BreederChildListWizard edits its breeders.
  /// </summary>
  public sealed class OwnerChildListWizard :
    PersonChildListWizard<Dog>
  {
    /// <summary>
    /// Unremovable persons go to the first step's list, and other exclusions go to the chooser's
    /// filter. The question string is handed to the base constructor.
    /// </summary>
    public OwnerChildListWizard(Dog entity, Person[] unremovableChildren, params Person[] otherExclusions) :
      base(entity, "Is the owner already in Kennel Keeper?", unremovableChildren, otherExclusions)
    {
    }

    public override string OutlineText
    {
      get { return "Owners"; }
    }

    protected override MultiRelationship<Dog, Person> Children
    {
      get { return Entity.Owners; }
    }

    public override IWizardStep GetFirstStep()
    {
      return new OwnerChildListWizardStep(Entity, UnremovableChildren);
    }

    protected override IRelationship<Person, Dog> GetChildRelationshipType(Person child)
    {
      // Relating through the person's owned dogs makes the person an owner of this dog.
      return child.OwnedDogs;
    }

    protected override string ChooseStepTitle()
    {
      return string.Format(CultureInfo.InvariantCulture, "Choose owner of {0}", Entity.GetDisplayName());
    }

    public override Wizard GetNewWizard()
    {
      // The selection wizard receives an empty person array rather than the exclusions this wizard
      // keeps.
      return new SelectOwnerWizard(Entity, new Person[0]);
    }

    protected override ChooseChildPersonWizardStep<Dog> CreateChooseChildPersonWizardStep()
    {
      // The filter receives OtherExclusions, and the single tip is built for the word "owner" with
      // both flags set.
      return new ChooseChildPersonWizardStep<Dog>(
        ChooseStepTitle(),
        new OwnerFilterSettings(Entity, OtherExclusions),
        new Tip[]
          {
            ChooseFromListWizardStep.CreateChooseItemFromListTip("owner", true, true),
          });
    }
  }
}
