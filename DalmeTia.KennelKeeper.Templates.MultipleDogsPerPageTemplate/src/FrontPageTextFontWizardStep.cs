/*
 * Defines the wizard step for the front page body text. It points the shared font step logic at
 * the FrontPageBodyText font, color and size fields of the site settings. Its defaults are black
 * and Trebuchet MS. Its tip limits the scope to body text on the front page, leaving out titles,
 * menus and links.
 */
using System.Collections.Generic;
using DalmeTia.KennelKeeper.BusinessLogic;
using DalmeTia.KennelKeeper.Binding;
using System.Drawing;

namespace DalmeTia.KennelKeeper.Templates.MenuBasedCategorization
{
    public sealed class FrontPageTextFontWizardStep : FontWizardStep
    {
        public FrontPageTextFontWizardStep(MultipleDogsPerPageTemplateWebSiteSettings entity) : base(entity) { }

        public override string Title
        {
            get { return "Select the settings for the front page body text"; }
        }

        protected override BindableField<MultipleDogsPerPageTemplateWebSiteSettings.Font> Font
        {
            get { return Entity.FrontPageBodyTextFont; }
        }

        protected override BindableField<MultipleDogsPerPageTemplateWebSiteSettings.Color> FontColor
        {
            get { return Entity.FrontPageBodyTextFontColor; }
        }

        protected override BindableField<int> FontSize
        {
            get { return Entity.FrontPageBodyTextFontSize; }
        }

        protected override Color DefaultColor
        {
            get
            {
                // Color.FromArgb with three arguments sets red, green and blue at full opacity, so
                // this default is opaque black.
                return Color.FromArgb(0, 0, 0);
            }
        }

        protected override Font CreateDefaultFont(Font baseFont)
        {
            // Only the font family changes, so an 11-point italic base gives 11-point italic
            // Trebuchet MS.
            return new Font("Trebuchet MS", baseFont.Size, baseFont.Style);
        }

        public override List<Tip> Tips
        {
            get
            {
                return new List<Tip>()
                {
                    new Tip(
                        "What do the front page body text settings control?", 
                        "<p>The front page body text settings control the color, size " +
                        "and font for the front page body text but not the title, menus " +
                        "or links on the front page.  These settings only affect " +
                        "the front page.</p>")
                };
            }
        }
    }
}
