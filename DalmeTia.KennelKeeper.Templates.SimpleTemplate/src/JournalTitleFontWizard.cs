/*
 * Follows the same pattern for the news title font: one first step built on the given settings
 * entity, listed in the outline as "News Title".
 */
using DalmeTia.KennelKeeper.BusinessLogic;

namespace DalmeTia.KennelKeeper.Templates.SimpleTemplate
{
	public sealed class JournalTitleFontWizard : FontWizard
	{
		public JournalTitleFontWizard(SimpleTemplateWebSiteSettings entity)
			: base(entity)
		{
		}

		public override IWizardStep GetFirstStep()
		{
			return new JournalTitleFontWizardStep(Entity);
		}

		public override string OutlineText
		{
			get
			{
				return "News Title";
			}
		}
	}
}
