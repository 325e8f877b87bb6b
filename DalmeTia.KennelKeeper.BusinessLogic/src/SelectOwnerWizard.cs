/*
 * Adds one owner to a dog. After the shared question step, the user either picks an existing
 * person through an owner filter that leaves out the given exclusions, or is sent to an
 * AddRelatedPersonWizard to enter a new one.
 */
using DalmeTia.KennelKeeper.DataModel;
using DalmeTia.KennelKeeper.Binding;
using System.Globalization;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
  public class SelectOwnerWizard :
    SelectRelatedPersonWizard<Dog>
  {
    private Person[] _otherExclusions;

    public SelectOwnerWizard(Dog parent, params Person[] otherExclusions) :
      base(parent, "Is the owner already in Kennel Keeper?")
    {
      _otherExclusions = otherExclusions;
    }

    public override string OutlineText
    {
      get { return "Add an owner"; }
    }

    /// <summary>
    /// Not an override; it is called only by CreateChooseChildPersonWizardStep below.
    /// </summary>
    protected string ChooseStepTitle()
    {
      return string.Format(CultureInfo.InvariantCulture, "Choose owner of {0}", Entity.GetDisplayName());
    }

    protected override ChooseChildPersonWizardStep<Dog> CreateChooseChildPersonWizardStep()
    {
      return new ChooseChildPersonWizardStep<Dog>(
        ChooseStepTitle(),
        new OwnerFilterSettings(Entity, _otherExclusions),
        new Tip[]
          {
            ChooseFromListWizardStep.CreateChooseItemFromListTip("owner", true, true),
          });
    }

    public override Wizard GetReplacementWizard()
    {
      return new AddRelatedPersonWizard();
    }
  }
}
