/*
 * Starts editing the news date font at a single first step that works on the settings entity
 * passed to the constructor.
 */
using DalmeTia.KennelKeeper.BusinessLogic;

namespace DalmeTia.KennelKeeper.Templates.SimpleTemplate
{
	public sealed class JournalDateFontWizard : FontWizard
	{
		public JournalDateFontWizard(SimpleTemplateWebSiteSettings entity)
			: base(entity)
		{
		}

		public override IWizardStep GetFirstStep()
		{
			return new JournalDateFontWizardStep(Entity);
		}

		public override string OutlineText
		{
			get
			{
				return "News Date";
			}
		}
	}
}
