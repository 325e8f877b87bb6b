/*
 * Groups wizards that each edit one font setting of the website settings entity. The FontWizard
 * base only forwards the entity. Each subclass differs just in the first step it creates and the
 * label it gives the outline. That step receives the same entity object the wizard was built with,
 * so its bindings act on those settings.
 */
using System.Windows.Forms;
using DalmeTia.KennelKeeper.BusinessLogic;
using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.Binding.Controls;

namespace DalmeTia.KennelKeeper.Templates.SimpleTemplate
{
	/// <summary>
	/// Adds nothing over EntityLeafWizard beyond giving the font wizards a common base type.
	/// </summary>
	public abstract class FontWizard : EntityLeafWizard<SimpleTemplateWebSiteSettings>
	{
		public FontWizard(SimpleTemplateWebSiteSettings entity)
			: base(entity)
		{
		}
	}

	public sealed class DogLinkFontWizard : FontWizard
	{
		public DogLinkFontWizard(SimpleTemplateWebSiteSettings entity)
			: base(entity)
		{
		}

		public override IWizardStep GetFirstStep()
		{
			return new DogLinkFontWizardStep(Entity);
		}

		public override string OutlineText
		{
			get
			{
				return "Dog Page Links";
			}
		}
	}

	public sealed class FrontPageLinkFontWizard : FontWizard
	{
		public FrontPageLinkFontWizard(SimpleTemplateWebSiteSettings entity)
			: base(entity)
		{
		}

		public override IWizardStep GetFirstStep()
		{
			return new FrontPageLinkFontWizardStep(Entity);
		}

		public override string OutlineText
		{
			get
			{
				return "Front Page Links";
			}
		}

	}

	public sealed class PedigreePageLinkFontWizard : FontWizard
	{
		public PedigreePageLinkFontWizard(SimpleTemplateWebSiteSettings entity)
			: base(entity)
		{
		}

		public override IWizardStep GetFirstStep()
		{
			return new PedigreePageLinkFontWizardStep(Entity);
		}

		public override string OutlineText
		{
			get
			{
				return "Pedigree Page";
			}
		}
	}


	public sealed class MenuFontWizard : FontWizard
	{
		public MenuFontWizard(SimpleTemplateWebSiteSettings entity)
			: base(entity)
		{
		}

		public override IWizardStep GetFirstStep()
		{
			return new MenuFontWizardStep(Entity);
		}

		public override string OutlineText
		{
			get
			{
				return "Menu";
			}
		}

	}
}
