/*
 * Supplies the category page dog list's font, colour and size fields from the shared settings
 * entity to the FontWizardStep base, which presents and edits them. The step adds a fixed RGB(102,
 * 92, 72) colour for the Default choice, a Calibri default font and one help tip.
 */
using System.Collections.Generic;
using System.Drawing;
using DalmeTia.KennelKeeper.BusinessLogic;
using DalmeTia.KennelKeeper.Binding;

namespace DalmeTia.KennelKeeper.Templates.MenuBasedCategorizationTemplate
{
    public sealed class CategoryPageDogListFontWizardStep : FontWizardStep
	{
		public CategoryPageDogListFontWizardStep(MenuBasedCategorizationWebSiteSettings entity) : base(entity) { }

		public override string Title
		{
			get { return "Select the settings for the category page dog list"; }
		}

		protected override BindableField<MenuBasedCategorizationWebSiteSettings.Font> Font
		{
			get { return Entity.CategoryDogListFont; }
		}

		protected override BindableField<MenuBasedCategorizationWebSiteSettings.Color> FontColor
		{
			get { return Entity.CategoryDogListColor; }
		}

		protected override BindableField<int> FontSize
		{
			get { return Entity.CategoryDogListSize; }
		}

		protected override Color DefaultColor
		{
			get { return Color.FromArgb(102, 92, 72); }
		}

		/// <summary>
		/// Only the family changes: the given font's size and style carry over, so a 9pt bold base
		/// yields 9pt bold Calibri.
		/// </summary>
		protected override Font CreateDefaultFont(Font baseFont)
		{
			return new Font("Calibri", baseFont.Size, baseFont.Style);
		}

		public override List<Tip> Tips
		{
			get
			{
				// A fresh list with a single tip is built on every read, so callers may change it
				// without affecting later reads.
				return new List<Tip>(new Tip[] { new Tip("What do the category page dog list settings control?",
								"<p>The category page dog list settings control the color, size and font of the dog names on the category page. " +
								"These settings only affect the category page.</p>") });
			}
		}
	}
}
