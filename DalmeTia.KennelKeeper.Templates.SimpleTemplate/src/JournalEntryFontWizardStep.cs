/*
 * Font step for the body of news entries, binding to the entity's JournalEntry font, color and
 * size fields and supplying a default color and a Georgia default font.
 */
using System.Collections.Generic;
using System.Drawing;
using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.BusinessLogic;

namespace DalmeTia.KennelKeeper.Templates.SimpleTemplate
{
    public sealed class JournalEntryFontWizardStep : FontWizardStep
    {
        public JournalEntryFontWizardStep(SimpleTemplateWebSiteSettings entity) : base(entity)
        {
        }

        public override string Title
        {
            get { return "Select the settings for the news text"; }
        }

        /// <summary>
        /// Font, FontColor and FontSize each read straight from Entity, so all three fields belong
        /// to the one settings object.
        /// </summary>
        protected override BindableField<SimpleTemplateWebSiteSettings.Font> Font
        {
            get
            {
                return Entity.JournalEntryFont;
            }
        }

        protected override BindableField<SimpleTemplateWebSiteSettings.Color> FontColor
        {
            get
            {
                return Entity.JournalEntryFontColor;
            }
        }

        protected override BindableField<int> FontSize
        {
            get
            {
                return Entity.JournalEntryFontSize;
            }
        }

        /// <summary>
        /// System.Drawing color from RGB parts, shared with the news date and title steps;
        /// FontColor holds a different Color type.
        /// </summary>
        protected override Color DefaultColor
        {
            get { return Color.FromArgb(100, 100, 81); }
        }

        /// <summary>
        /// Keeps baseFont's size and style; an 11 pt regular base gives Georgia 11 pt regular.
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
                tips.Add(new Tip("What do the news text settings control?", "<p>The news text settings control the color, size and font for the news text. These settings only affect the news page.</p>"));

                return tips;
            }
        }
    }
}
