using DalmeTia.KennelKeeper.BusinessLogic;

namespace DalmeTia.KennelKeeper.Templates.MenuBasedCategorizationTemplate
{
	/// <summary>
	/// Base for the font wizards that edit the settings entity. Each subclass only chooses which
	/// font step comes first.
	/// </summary>
	public abstract class FontWizard : EntityLeafWizard<MenuBasedCategorizationWebSiteSettings>
	{
		public FontWizard(MenuBasedCategorizationWebSiteSettings entity) : base(entity) { }
	}

	public sealed class TitleFontWizard : FontWizard
	{
		public TitleFontWizard(MenuBasedCategorizationWebSiteSettings entity) : base(entity) { }

		/// <summary>
		/// Each call creates a new step that shares this wizard's entity.
		/// </summary>
		public override IWizardStep GetFirstStep()
		{
			return new TitleFontWizardStep(Entity);
		}

		public override string OutlineText
		{
			get { return "Title"; }
		}
	}
}
