/*
 * Font step for the links in the news text. It maps the inherited font, color and size fields onto
 * the entity's JournalLinkFont, JournalLinkFontColor and JournalLinkFontSize settings. It also
 * gives its own default color, a Georgia default font and one HTML tip about the news page.
 */
using System.Drawing;
using System.Collections.Generic;
using DalmeTia.KennelKeeper.BusinessLogic;
using DalmeTia.KennelKeeper.Binding;


namespace DalmeTia.KennelKeeper.Templates.SimpleTemplate
{
    public sealed class JournalLinkFontWizardStep : FontWizardStep
    {
        public JournalLinkFontWizardStep(SimpleTemplateWebSiteSettings entity)
            : base(entity)
        {
        }

        public override string Title
        {
            get { return "Select the settings for the news links"; }
        }

        protected override BindableField<SimpleTemplateWebSiteSettings.Font> Font
        {
            get { return Entity.JournalLinkFont; }
        }

        protected override BindableField<SimpleTemplateWebSiteSettings.Color> FontColor
        {
            get { return Entity.JournalLinkFontColor; }
        }

        protected override BindableField<int> FontSize
        {
            get { return Entity.JournalLinkFontSize; }
        }


        protected override Color DefaultColor
        {
            // RGB default for the news link color, distinct from the dog list step's default.
            get { return Color.FromArgb(210, 112, 5); }
        }

        protected override Font CreateDefaultFont(Font baseFont)
        {
            // Only the family changes: a 10pt italic base yields 10pt italic Georgia.
            return new Font("Georgia", baseFont.Size, baseFont.Style);
        }

        public override List<Tip> Tips
        {
            get
            {
                // Built fresh on each read, so no list is shared between callers.
                return new List<Tip>
                {
                    new Tip(
                        "What do the news links settings control?",
                        @"<p>The news links settings control the color, size and font for the links in the news text. These settings only affect the news page.</p>"
                    ),
                };
            }
        }
    }
}
