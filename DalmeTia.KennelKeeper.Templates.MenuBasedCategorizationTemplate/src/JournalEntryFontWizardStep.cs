/*
 * Sets up the shared font step for the news text by binding the base FontWizardStep to the
 * entity's JournalEntryFont, JournalEntryFontColor and JournalEntryFontSize fields. Its default
 * color, Calibri default font and tip follow the same pattern as the other news font steps. Only
 * the chosen fields and the wording differ.
 */
using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.BusinessLogic;
using System.Collections.Generic;
using D = System.Drawing;

namespace DalmeTia.KennelKeeper.Templates.MenuBasedCategorizationTemplate
{
    public sealed class JournalEntryFontWizardStep : FontWizardStep
    {
        public JournalEntryFontWizardStep(MenuBasedCategorizationWebSiteSettings entity)
            : base(entity)
        { }

        public override string Title
        { get { return "Select the settings for the news text"; } }

        protected override BindableField<MenuBasedCategorizationWebSiteSettings.Font> Font
        { get { return Entity.JournalEntryFont; } }

        protected override BindableField<MenuBasedCategorizationWebSiteSettings.Color> FontColor
        { get { return Entity.JournalEntryFontColor; } }

        /// <summary>
        /// Size binds as a plain int, while font and color go through the settings entity's own
        /// Font and Color types.
        /// </summary>
        protected override BindableField<int> FontSize
        { get { return Entity.JournalEntryFontSize; } }

        protected override D.Color DefaultColor
        { get { return D.Color.FromArgb(102, 92, 72); } }

        /// <summary>
        /// Copies size and style from baseFont into a new Calibri font; for example, a 10pt italic
        /// base becomes 10pt italic Calibri.
        /// </summary>
        protected override D.Font CreateDefaultFont(D.Font baseFont)
        {
            return new D.Font("Calibri", baseFont.Size, baseFont.Style);
        }

        /// <summary>
        /// A new list is built on every read, so items a caller adds or removes are not seen by
        /// later reads.
        /// </summary>
        public override List<Tip> Tips
        {
            get
            {
                return new List<Tip>()
                {
                    new Tip(
                        "What do the news text settings control?",
                        @"<p>The news text settings control the color, size and font for the news text. These settings only affect the news page.</p>")
                };
            }
        }
    }
}
