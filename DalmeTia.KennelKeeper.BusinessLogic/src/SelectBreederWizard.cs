using DalmeTia.KennelKeeper.DataModel;
using System.Globalization;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
  /// <summary>
  /// Selects a breeder for a dog, or hands over to adding a new person.
  /// </summary>
  public class SelectBreederWizard :
    SelectRelatedPersonWizard<Dog>
  {
    private Person[] _otherExclusions;

    public SelectBreederWizard(Dog parent, params Person[] otherExclusions) :
      base(parent, "Is the breeder already in Kennel Keeper?")
    {
      // People to keep out of the breeder choice list.
      _otherExclusions = otherExclusions;
    }

    public override string OutlineText
    {
      get { return "Add a breeder"; }
    }

    protected string ChooseStepTitle()
    {
      return string.Format(CultureInfo.InvariantCulture, "Choose breeder of {0}", Entity.GetDisplayName());
    }

    protected override ChooseChildPersonWizardStep<Dog> CreateChooseChildPersonWizardStep()
    {
      return new ChooseChildPersonWizardStep<Dog>(
        ChooseStepTitle(),
        new BreederFilterSettings(Entity, _otherExclusions),
        new Tip[]
          {
            ChooseFromListWizardStep.CreateChooseItemFromListTip("breeder", false, true),
          });
    }
  }
}
