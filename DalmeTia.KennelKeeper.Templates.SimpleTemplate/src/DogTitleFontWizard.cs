/*
 * Starts editing the dog title font at a single first step built on the settings entity passed to
 * the constructor.
 */
using DalmeTia.KennelKeeper.BusinessLogic;

namespace DalmeTia.KennelKeeper.Templates.SimpleTemplate
{
	public sealed class DogTitleFontWizard : FontWizard
	{
		public DogTitleFontWizard(SimpleTemplateWebSiteSettings entity)
			: base(entity)
		{
		}

		public override IWizardStep GetFirstStep()
		{
			return new DogTitleFontWizardStep(Entity);
		}

		public override string OutlineText
		{
			get
			{
				return "Dog Title";
			}
		}
	}
}
