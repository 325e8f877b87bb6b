/*
 * AlignmentWizard is an abstract leaf wizard over the settings entity that adds nothing to
 * EntityLeafWizard. TitleAlignmentWizard builds on it: its first step is a
 * TitleAlignmentWizardStep, and it is listed as "Title".
 */
using DalmeTia.KennelKeeper.BusinessLogic;
using DalmeTia.KennelKeeper.Binding;

namespace DalmeTia.KennelKeeper.Templates.MenuBasedCategorizationTemplate
{
	public abstract class AlignmentWizard : EntityLeafWizard<MenuBasedCategorizationWebSiteSettings>
	{
		public AlignmentWizard(MenuBasedCategorizationWebSiteSettings entity) : base(entity) { }
	}

	public sealed class TitleAlignmentWizard : AlignmentWizard
	{
		public TitleAlignmentWizard(MenuBasedCategorizationWebSiteSettings entity) : base(entity) { }

		public override IWizardStep GetFirstStep()
		{
			return new TitleAlignmentWizardStep(Entity);
		}

		public override string OutlineText
		{
			get { return "Title"; }
		}
	}
}
