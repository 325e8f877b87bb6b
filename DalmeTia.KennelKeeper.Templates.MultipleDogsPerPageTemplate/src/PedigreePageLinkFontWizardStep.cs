/*
 * Binds the shared font step to the pedigree page fields of the settings entity:
 * PedigreePageLinkTextFont, PedigreePageLinkTextFontColor and PedigreePageLinkTextFontSize. It
 * gives a gray default color, Georgia as the default family, a title and one help tip.
 */
using DalmeTia.KennelKeeper.BusinessLogic;
using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.DataModel;
using System.Collections.Generic;
using System.Drawing;
using System.Resources;

namespace DalmeTia.KennelKeeper.Templates.MenuBasedCategorization
{
    public sealed class PedigreePageLinkFontWizardStep : FontWizardStep
    {
		public PedigreePageLinkFontWizardStep (MultipleDogsPerPageTemplateWebSiteSettings entity) : base(entity)
        {
		}

		public override string Title
        {
			get
            {
				return "Select the settings for the dogs on the pedigree page";
			}
		}

		protected override BindableField<MultipleDogsPerPageTemplateWebSiteSettings.Font> Font
        {
			get
            {
				return Entity.PedigreePageLinkTextFont;
			}
		}

		protected override BindableField<MultipleDogsPerPageTemplateWebSiteSettings.Color> FontColor
        {
			get
            {
				return Entity.PedigreePageLinkTextFontColor;
			}
		}

		protected override BindableField<int> FontSize
        {
			get
            {
				return Entity.PedigreePageLinkTextFontSize;
			}
		}

		protected override Color DefaultColor
        {
			get
            {
				// Red, green and blue of 98 each give a mid gray, matching the other link steps.
				return Color.FromArgb (98, 98, 98);
			}
		}

		protected override Font CreateDefaultFont
            (Font baseFont)
        {
			// Size and style carry over from baseFont, so an 11 point regular base gives 11 point
			// regular Georgia.
			return new Font ("Georgia", baseFont.Size, baseFont.Style);
		}

		public override List<Tip> Tips
        {
			get
            {
				// Each read returns a new list; its tip says dogs without links take only the size
				// and font from these settings, not the color.
				return new List<Tip>
                (
					new Tip[]
					{
						new Tip ("What do the dogs on the pedigree page settings control?",
						"<p>The dogs on the pedigree page settings control the color, size and font of the dogs on the pedigree page. For the dogs that have links associated, the color, size and font settings are affected. For the dogs that do not have links associated, only the size and font settings are affected.</p>")
					}
				);
			}
		}
    }
}
