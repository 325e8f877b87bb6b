/*
 * Binds the shared font step to the category page body text fields of the settings entity. It also
 * supplies the step's title, one tip, a default colour and a default font. Each override below
 * hands the base step a field of the entity it was built with.
 */
using System.Collections.Generic;
using System.Drawing;
using DalmeTia.KennelKeeper.BusinessLogic;
using DalmeTia.KennelKeeper.Binding;

namespace DalmeTia.KennelKeeper.Templates.MenuBasedCategorizationTemplate
{
	/// <summary>
	/// Font step for the category description on the category page.
	/// </summary>
	public sealed class CategoryPageTextFontWizardStep : FontWizardStep
	{
		public CategoryPageTextFontWizardStep(MenuBasedCategorizationWebSiteSettings entity) : base(entity) { }

		public override string Title
		{
			get { return "Select the settings for the category page body text"; }
		}

		/// <summary>
		/// Font, FontColor and FontSize return the entity's own fields, so a choice made in this
		/// step lands in the settings.
		/// </summary>
		protected override BindableField<MenuBasedCategorizationWebSiteSettings.Font> Font
		{
			get { return Entity.CategoryPageBodyTextFont; }
		}

		protected override BindableField<MenuBasedCategorizationWebSiteSettings.Color> FontColor
		{
			get { return Entity.CategoryPageBodyTextFontColor; }
		}

		protected override BindableField<int> FontSize
		{
			get { return Entity.CategoryPageBodyTextFontSize; }
		}

		/// <summary>
		/// FromArgb with three values gives an opaque colour, with alpha 255.
		/// </summary>
		protected override Color DefaultColor
		{
			// The same colour as the other body text steps.
			get { return Color.FromArgb(102, 92, 72); }
		}

		/// <summary>
		/// Keeps the size and style of the font passed in and changes only the family. For example,
		/// a 10 point bold base becomes 10 point bold Calibri.
		/// </summary>
		protected override Font CreateDefaultFont(Font baseFont)
		{
			return new Font("Calibri", baseFont.Size, baseFont.Style);
		}

		public override List<Tip> Tips
		{
			get
			{
				// Each read builds a new list, so changes a caller makes to it are not kept.
				return new List<Tip>
				{
					new Tip(
						"What do the category page body text settings control?",
						"<p>The category page body text settings control the color, size and font of the category description. " +
							"These settings only affect the category page.</p>")
				};
			}
		}
	}
}
