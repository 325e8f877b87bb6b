/*
 * Supplies the website title's font, colour and size fields from the shared settings entity to the
 * FontWizardStep base. The Default colour shows as white RGB(255, 255, 255), and the default font
 * is Calibri with the base font's size and style. Its tip notes that the title colour also affects
 * the selected menu's colour on every page.
 */
using System.Collections.Generic;
using System.Drawing;
using DalmeTia.KennelKeeper.BusinessLogic;

namespace DalmeTia.KennelKeeper.Templates.MenuBasedCategorizationTemplate
{
    public sealed class TitleFontWizardStep : FontWizardStep
	{
		public TitleFontWizardStep(MenuBasedCategorizationWebSiteSettings entity) : base(entity) { }

		public override string Title
		{
			get { return "Select the settings for the title"; }
		}

		protected override Binding.BindableField<MenuBasedCategorizationWebSiteSettings.Font> Font
		{
			get { return Entity.TitleFont; }
		}

		protected override Binding.BindableField<MenuBasedCategorizationWebSiteSettings.Color> FontColor
		{
			get { return Entity.TitleFontColor; }
		}

		protected override Binding.BindableField<int> FontSize
		{
			get { return Entity.TitleFontSize; }
		}

		protected override Color DefaultColor
		{
			get { return Color.FromArgb(255, 255, 255); }
		}

		/// <summary>
		/// Only the family is replaced: the given font's size and style are kept, so a 12pt italic
		/// base becomes 12pt italic Calibri.
		/// </summary>
		protected override Font CreateDefaultFont(Font baseFont)
		{
			return new Font("Calibri", baseFont.Size, baseFont.Style);
		}

		public override List<Tip> Tips
		{
			get
			{
				return new List<Tip>(new Tip[] { new Tip("What do the title settings control?",
								"<p>The title settings control the color, size and font for the website title (kennel name). " +
								"The title color also affects the selected menu's color. These settings affect all pages.</p>") });
			}
		}
	}
}
