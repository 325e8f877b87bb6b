/*
 * Defines the wizard step for news titles, which reads the JournalTitle font, color and size
 * fields of the site settings. The step title and its tip call them news titles. Its defaults are
 * Georgia and an opaque RGB color, and the tip limits the effect to the news page.
 */
using System.Collections.Generic;
using DalmeTia.KennelKeeper.BusinessLogic;
using DalmeTia.KennelKeeper.Binding;
using System.Drawing;

namespace DalmeTia.KennelKeeper.Templates.MenuBasedCategorization
{
    public sealed class JournalTitleFontWizardStep : FontWizardStep
    {
        public JournalTitleFontWizardStep(MultipleDogsPerPageTemplateWebSiteSettings entity) : base(entity) { }

        public override string Title
        {
            get { return "Select the settings for the news title"; }
        }

        protected override BindableField<MultipleDogsPerPageTemplateWebSiteSettings.Font> Font
        {
            get { return Entity.JournalTitleFont; }
        }

        protected override BindableField<MultipleDogsPerPageTemplateWebSiteSettings.Color> FontColor
        {
            get { return Entity.JournalTitleFontColor; }
        }

        protected override BindableField<int> FontSize
        {
            get { return Entity.JournalTitleFontSize; }
        }

        protected override Color DefaultColor
        {
            get
            {
                // An opaque color with red 124, green 138 and blue 137, unlike the black default
                // of the dog title and front page body steps.
                return Color.FromArgb(124, 138, 137);
            }
        }

        protected override Font CreateDefaultFont(Font baseFont)
        {
            // Uses the same family as the dog title default. Size and style are copied from
            // baseFont, so a 12-point regular base gives 12-point regular Georgia.
            return new Font("Georgia", baseFont.Size, baseFont.Style);
        }

        public override List<Tip> Tips
        {
            get
            {
                return new List<Tip>()
                {
                    new Tip(
                        "What do the news title settings control?", 
                        "<p>The news title settings control the color, size " +
                        "and font of the news titles. " +
                        "These settings only affect the news " +
                        "page.</p>")
                };
            }
        }
    }
}
