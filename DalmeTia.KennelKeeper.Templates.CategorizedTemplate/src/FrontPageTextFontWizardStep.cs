/*
 * Edits the front page body text font by binding the shared FontWizardStep logic to the entity's
 * front-page body text font, colour and size fields. Apart from those fields, the title and the
 * tip, its defaults are identical to those of BodyTextFontWizardStep: light grey and Trebuchet MS.
 */
using System.Collections.Generic;
using System.Drawing;
using DalmeTia.KennelKeeper.BusinessLogic;
using DalmeTia.KennelKeeper.Binding;

namespace DalmeTia.KennelKeeper.Templates.CategorizedTemplate
{
    public sealed class FrontPageTextFontWizardStep : FontWizardStep
    {
        public FrontPageTextFontWizardStep(CategorizedTemplateWebSiteSettings entity)
            : base(entity)
        {
        }

        public override string Title
        {
            get { return "Select the settings for the front page body text"; }
        }

        protected override BindableField<CategorizedTemplateWebSiteSettings.Font> Font
        {
            get { return Entity.FrontPageBodyTextFont; }
        }

        protected override BindableField<CategorizedTemplateWebSiteSettings.Color> FontColor
        {
            get { return Entity.FrontPageBodyTextFontColor; }
        }

        protected override BindableField<int> FontSize
        {
            get { return Entity.FrontPageBodyTextFontSize; }
        }

        protected override Color DefaultColor
        {
            // Light grey, with equal red, green and blue components of 204.
            get { return Color.FromArgb(204, 204, 204); }
        }

        /// <summary>
        /// Keeps the size and style of baseFont and replaces only the family, so a 12 pt italic
        /// base becomes 12 pt italic Trebuchet MS.
        /// </summary>
        protected override Font CreateDefaultFont(Font baseFont)
        {
            return new Font("Trebuchet MS", baseFont.Size, baseFont.Style);
        }

        public override List<DalmeTia.KennelKeeper.BusinessLogic.Tip> Tips
        {
            get
            {
                return new List<DalmeTia.KennelKeeper.BusinessLogic.Tip>(new DalmeTia.KennelKeeper.BusinessLogic.Tip[]{
                new DalmeTia.KennelKeeper.BusinessLogic.Tip("What do the front page body text settings control?", "<p>The front page body text settings control the color, size and font for the front page body text but not the title, menus or links on the front page. These settings only affect the front page.</p>")});
            }
        }
    }
}
