/*
 * Defines a single-step wizard for editing a dog category: it opens a CategoryWizardStep over the
 * wrapped entity and finishes on the first Next click.
 */
using DalmeTia.KennelKeeper.DataModel;
using DalmeTia.KennelKeeper.BusinessLogic;
using DalmeTia.KennelKeeper.Binding;
namespace DalmeTia.KennelKeeper.BusinessLogic
{
	public sealed class CategoryWizard : EntityLeafWizard<DogCategory>
	{
		public CategoryWizard(DogCategory dogCategory):base(dogCategory){}
		
		public override IWizardStep GetFirstStep()
		{
			return new CategoryWizardStep(this.Entity);
		}
	
		public override string OutlineText 
		{
			get
			{
				return "Category Information";
			}
		}

		/// <summary>
		/// Returns WizardCompleted unconditionally, so no step ever follows the first one.
		/// </summary>
		public override NextClickedResult NextClicked()
		{
			return NextClickedResult.WizardCompleted;
		}

		public override Wizard GetNewWizard()
		{
			return new CategoryWizardParentWizard();
		}
		
	}
}
