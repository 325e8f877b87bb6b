/*
 * Wizards that edit an alignment setting of the shared website settings entity; the title variant
 * hands that same entity object to the single first step it creates, and shows "Title" in the
 * outline.
 */
using System.Windows.Forms;
using DalmeTia.KennelKeeper.BusinessLogic;
using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.Binding.Controls;

namespace DalmeTia.KennelKeeper.Templates.SimpleTemplate
{
	public abstract class AlignmentWizard : EntityLeafWizard<SimpleTemplateWebSiteSettings>
	{
		public AlignmentWizard(SimpleTemplateWebSiteSettings entity)
			: base(entity)
		{
		}
	}

	public sealed class TitleAlignmentWizard : AlignmentWizard
	{
		public TitleAlignmentWizard(SimpleTemplateWebSiteSettings entity)
			: base(entity)
		{
		}

		public override IWizardStep GetFirstStep()
		{
			return new TitleAlignmentWizardStep(Entity);
		}

		public override string OutlineText
		{
			get
			{
				return "Title";
			}
		}
	}

}
