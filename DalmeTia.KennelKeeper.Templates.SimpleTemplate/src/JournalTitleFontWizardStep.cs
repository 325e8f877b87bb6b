/*
 * Font step for news titles: it binds to the entity's JournalTitle font, color and size fields and
 * supplies an RGB default color and a Georgia default font.
 */
using System.Collections.Generic;
using System.Drawing;
using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.BusinessLogic;

namespace DalmeTia.KennelKeeper.Templates.SimpleTemplate
{
    public sealed class JournalTitleFontWizardStep : FontWizardStep
    {
        public JournalTitleFontWizardStep(SimpleTemplateWebSiteSettings entity) : base(entity)
        {
        }

        public override string Title
        {
            get { return "Select the settings for the news title"; }
        }

        /// <summary>
        /// All three field properties read from the Entity handed to the constructor, so the step
        /// carries no settings of its own.
        /// </summary>
        protected override BindableField<SimpleTemplateWebSiteSettings.Font> Font
        {
            get
            {
                return Entity.JournalTitleFont;
            }
        }

        protected override BindableField<SimpleTemplateWebSiteSettings.Color> FontColor
        {
            get
            {
                return Entity.JournalTitleFontColor;
            }
        }

        protected override BindableField<int> FontSize
        {
            get
            {
                return Entity.JournalTitleFontSize;
            }
        }

        /// <summary>
        /// The same RGB triple as the news date and news text steps.
        /// </summary>
        protected override Color DefaultColor
        {
            get { return Color.FromArgb(100, 100, 81); }
        }

        /// <summary>
        /// Family becomes Georgia while size and style follow baseFont, so a 16 pt bold base gives
        /// Georgia 16 pt bold.
        /// </summary>
        protected override Font CreateDefaultFont(Font baseFont)
        {
            return new Font("Georgia", baseFont.Size, baseFont.Style);
        }

        public override List<Tip> Tips
        {
            get
            {
                List<Tip> tips = new List<Tip>();
                tips.Add(new Tip("What do the news title settings control?", "<p>The news title settings control the color, size and font of the news titles. These settings only affect the news page.</p>"));

                return tips;
            }
        }
    }
}
