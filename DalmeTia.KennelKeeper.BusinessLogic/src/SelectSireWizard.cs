/*
 * Picks the sire of a dog. The base question step leads either to a choose step filtered to sire
 * candidates minus the given exclusions, or to an AddRelatedDogWizard preset to a male dog for
 * entering a new sire.
 */
using DalmeTia.KennelKeeper.DataModel;
using DalmeTia.KennelKeeper.Binding;
using System.Globalization;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
  public class SelectSireWizard :
    SelectRelatedDogWizard<Dog>
  {
    private Dog[] _otherExclusions;

    public SelectSireWizard(Dog parent, params Dog[] otherExclusions) :
      base(parent, "Is the sire already in Kennel Keeper?")
    {
      _otherExclusions = otherExclusions;
    }

    public override string OutlineText
    {
      get { return "Select the sire"; }
    }

    /// <summary>
    /// Used only for the choose step's heading.
    /// </summary>
    protected string ChooseStepTitle()
    {
      return string.Format(CultureInfo.InvariantCulture, "Choose sire of {0}", Entity.GetDisplayName());
    }

    protected override ChooseChildDogWizardStep<Dog> CreateChooseChildDogWizardStep()
    {
      return new ChooseChildDogWizardStep<Dog>(
        ChooseStepTitle(),
        new ParentRelationshipDogFilterSettings(Entity, ParentType.Sire, _otherExclusions),
        new Tip[]
          {
            ChooseFromListWizardStep.CreateChooseItemFromListTip("sire", false, true),
          });
    }

    public override Wizard GetReplacementWizard()
    {
      // Passing Male presets the gender of the dog entered here.
      return new AddRelatedDogWizard(Dog.DogGender.Male, "Add a sire", false);
    }
  }
}
