/*
 * Supplies the right sidebar link font, colour and size fields from the shared settings entity to
 * the FontWizardStep base. It adds a fixed RGB(198, 89, 43) colour for the Default choice, a
 * Calibri default font that keeps the base font's size and style, and one tip saying these
 * settings affect all pages.
 */
using System.Collections.Generic;
using System.Drawing;
using DalmeTia.KennelKeeper.BusinessLogic;

namespace DalmeTia.KennelKeeper.Templates.MenuBasedCategorizationTemplate
{
    public sealed class SidebarListFontWizardStep : FontWizardStep
	{
		public SidebarListFontWizardStep(MenuBasedCategorizationWebSiteSettings entity) : base(entity) { }

		public override string Title
		{
			get { return "Select the settings for the links on the right pane"; }
		}

		protected override Binding.BindableField<MenuBasedCategorizationWebSiteSettings.Font> Font
		{
			get { return Entity.SidebarListFont; }
		}

		protected override Binding.BindableField<MenuBasedCategorizationWebSiteSettings.Color> FontColor
		{
			get { return Entity.SidebarListColor; }
		}

		protected override Binding.BindableField<int> FontSize
		{
			get { return Entity.SidebarListSize; }
		}

		protected override Color DefaultColor
		{
			get { return Color.FromArgb(198, 89, 43); }
		}

		protected override Font CreateDefaultFont(Font baseFont)
		{
			return new Font("Calibri", baseFont.Size, baseFont.Style);
		}

		public override List<Tip> Tips
		{
			get
			{
				// Each read builds a new single-tip list, so changes a caller makes do not carry
				// over to later reads.
				return new List<Tip>(new Tip[] { new Tip("What do the links on the right pane settings control?",
								"<p>The links on the right pane settings control the color, size and font for the links in the right sidebar pane. " +
								"These settings affect all pages.</p>") });
			}
		}
	}
}
