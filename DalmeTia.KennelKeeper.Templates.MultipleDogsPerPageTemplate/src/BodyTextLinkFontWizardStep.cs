/*
 * Points the shared font step at the dog page link fields of the settings entity, the LinkTextFont
 * group. It gives a gray default color and Georgia as the default family, along with the step's
 * title and one help tip.
 */
using DalmeTia.KennelKeeper.BusinessLogic;
using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.DataModel;
using System.Collections.Generic;
using System.Drawing;
using System.Resources;

namespace DalmeTia.KennelKeeper.Templates.MenuBasedCategorization
{
    public sealed class BodyTextLinkFontWizardStep : FontWizardStep
    {
		public BodyTextLinkFontWizardStep (MultipleDogsPerPageTemplateWebSiteSettings entity) : base(entity)
        {
		}

		public override string Title
        {
			get
            {
				return "Select the settings for the dog page links";
			}
		}

		protected override BindableField<MultipleDogsPerPageTemplateWebSiteSettings.Font> Font
        {
			get
            {
				return Entity.LinkTextFont;
			}
		}

		protected override BindableField<MultipleDogsPerPageTemplateWebSiteSettings.Color> FontColor
        {
			get
            {
				return Entity.LinkTextFontColor;
			}
		}

		protected override BindableField<int> FontSize
        {
			get
            {
				return Entity.LinkTextFontSize;
			}
		}

		protected override Color DefaultColor
        {
			get
            {
				// Equal red, green and blue of 98 give a mid gray, the same default the front page
				// and pedigree link steps use, while the dog text step defaults to black.
				return Color.FromArgb (98, 98, 98);
			}
		}

		protected override Font CreateDefaultFont
            (Font baseFont)
        {
			// Only the family changes; size and style are taken from baseFont.
			return new Font ("Georgia", baseFont.Size, baseFont.Style);
		}

		public override List<Tip> Tips
        {
			get
            {
				return new List<Tip>
                (
					new Tip[]
					{
						new Tip ("What do the dog page link settings control?",
						"<p>The dog page link settings control the link color, size and font. These settings only affect the parents, offspring and pedigree links on the dog page. They do not affect the dog links in the right pane. These settings only affect the links in the dog page.</p>")
					}
				);
			}
		}
    }
}
