/*
 * Font step for dates on the news page: its font, color and size bind to the entity's JournalDate
 * fields, with an RGB default color and a Georgia default font.
 */
using System.Collections.Generic;
using System.Drawing;
using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.BusinessLogic;

namespace DalmeTia.KennelKeeper.Templates.SimpleTemplate
{
    public sealed class JournalDateFontWizardStep : FontWizardStep
    {
        public JournalDateFontWizardStep(SimpleTemplateWebSiteSettings entity) : base(entity)
        {
        }

        public override string Title
        {
            get { return "Select the settings for the news date"; }
        }

        /// <summary>
        /// Every field here comes from the Entity handed to the constructor; this class keeps no
        /// fields of its own.
        /// </summary>
        protected override BindableField<SimpleTemplateWebSiteSettings.Font> Font
        {
            get
            {
                return Entity.JournalDateFont;
            }
        }

        protected override BindableField<SimpleTemplateWebSiteSettings.Color> FontColor
        {
            get
            {
                return Entity.JournalDateFontColor;
            }
        }

        protected override BindableField<int> FontSize
        {
            get
            {
                return Entity.JournalDateFontSize;
            }
        }

        /// <summary>
        /// Same RGB triple as the news text and news title steps.
        /// </summary>
        protected override Color DefaultColor
        {
            get { return Color.FromArgb(100, 100, 81); }
        }

        /// <summary>
        /// Only the family is replaced: a 14 pt bold base becomes Georgia 14 pt bold.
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
                tips.Add(new Tip("What do the news date settings control?", "<p>The news date settings control the color, size and font of the news dates. These settings only affect the news page.</p>"));

                return tips;
            }
        }
    }
}
