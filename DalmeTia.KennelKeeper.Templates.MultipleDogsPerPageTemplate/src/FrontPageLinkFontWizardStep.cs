/*
 * Binds the shared font step to the front page link fields of the settings entity:
 * FrontPageLinkTextFont, FrontPageLinkTextFontColor and FrontPageLinkTextFontSize. It supplies a
 * gray default color, Georgia as the default family, a title and one help tip.
 */
using DalmeTia.KennelKeeper.BusinessLogic;
using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.DataModel;
using System.Collections.Generic;
using System.Drawing;
using System.Resources;

namespace DalmeTia.KennelKeeper.Templates.MenuBasedCategorization
{
    public sealed class FrontPageLinkFontWizardStep : FontWizardStep
    {
		public FrontPageLinkFontWizardStep (MultipleDogsPerPageTemplateWebSiteSettings entity) : base(entity)
        {
		}

		public override string Title
        {
			get
            {
				return "Select the settings for the links on the front page";
			}
		}

		protected override BindableField<MultipleDogsPerPageTemplateWebSiteSettings.Font> Font
        {
			get
            {
				return Entity.FrontPageLinkTextFont;
			}
		}

		protected override BindableField<MultipleDogsPerPageTemplateWebSiteSettings.Color> FontColor
        {
			get
            {
				return Entity.FrontPageLinkTextFontColor;
			}
		}

		protected override BindableField<int> FontSize
        {
			get
            {
				return Entity.FrontPageLinkTextFontSize;
			}
		}

		protected override Color DefaultColor
        {
			get
            {
				return Color.FromArgb (98, 98, 98);
			}
		}

		protected override Font CreateDefaultFont
            (Font baseFont)
        {
			// A 12 point italic base font becomes 12 point italic Georgia; only the family is
			// replaced.
			return new Font ("Georgia", baseFont.Size, baseFont.Style);
		}

		public override List<Tip> Tips
        {
			get
            {
				// A new one-tip list is built on each read, so changes a caller makes to it are
				// not kept.
				return new List<Tip>
                (
					new Tip[]
					{
						new Tip ("What do the front page link settings control?",
						"<p>The front page link settings control the color, size and font of any links in the front page text. These settings only affect the front page.</p>")
					}
				);
			}
		}
    }
}
