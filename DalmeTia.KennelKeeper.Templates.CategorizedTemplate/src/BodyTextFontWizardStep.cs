/*
 * Edits the font of the dog description text by pointing the shared FontWizardStep logic at the
 * entity's body text font, colour and size fields. It supplies a light grey default colour and a
 * Trebuchet MS default font. The only differences from the other font steps are the fields, the
 * defaults, the title and the tips.
 */
using System.Collections.Generic;
using System.Drawing;
using DalmeTia.KennelKeeper.BusinessLogic;
using DalmeTia.KennelKeeper.Binding;

namespace DalmeTia.KennelKeeper.Templates.CategorizedTemplate
{
    public sealed class BodyTextFontWizardStep : FontWizardStep
    {
        public BodyTextFontWizardStep(CategorizedTemplateWebSiteSettings entity)
            : base(entity)
        {
        }

        public override string Title
        {
            get { return "Select the settings for the dog text"; }
        }

        protected override BindableField<CategorizedTemplateWebSiteSettings.Font> Font
        {
            get { return Entity.BodyTextFont; }
        }

        protected override BindableField<CategorizedTemplateWebSiteSettings.Color> FontColor
        {
            get { return Entity.BodyTextFontColor; }
        }

        protected override BindableField<int> FontSize
        {
            get { return Entity.BodyTextFontSize; }
        }

        protected override Color DefaultColor
        {
            // Light grey, with equal red, green and blue components of 204.
            get { return Color.FromArgb(204, 204, 204); }
        }

        /// <summary>
        /// Only the font family changes; size and style come from baseFont, so a 10 pt bold base
        /// becomes 10 pt bold Trebuchet MS. Font here is the System.Drawing type, not the settings'
        /// nested Font type used by the Font property.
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
                new DalmeTia.KennelKeeper.BusinessLogic.Tip("What is the dog text?", "<p>The dog text is the dog's description that is shown on the dog's page, excluding any links.</p>"),
                new DalmeTia.KennelKeeper.BusinessLogic.Tip("What do the dog text settings control?", "<p>The dog text settings control the dog text color, size and font, but not the links, menus and titles. These settings only affect the dog page.</p>")});
            }
        }
    }
}
