/*
 * Sets up the shared font step for the news date. The overrides point the base FontWizardStep at
 * the settings entity's JournalDateFont, JournalDateFontColor and JournalDateFontSize fields. They
 * also supply a default color, a Calibri-based default font and one help tip. Each property getter
 * and CreateDefaultFont call builds a new object rather than caching one.
 */
using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.BusinessLogic;
using System.Collections.Generic;
using D = System.Drawing;

namespace DalmeTia.KennelKeeper.Templates.MenuBasedCategorizationTemplate
{
    public sealed class JournalDateFontWizardStep : FontWizardStep
    {
        public JournalDateFontWizardStep(MenuBasedCategorizationWebSiteSettings entity)
            : base(entity)
        { }

        public override string Title
        { get { return "Select the settings for the news date"; } }

        protected override BindableField<MenuBasedCategorizationWebSiteSettings.Font> Font
        { get { return Entity.JournalDateFont; } }

        protected override BindableField<MenuBasedCategorizationWebSiteSettings.Color> FontColor
        { get { return Entity.JournalDateFontColor; } }

        protected override BindableField<int> FontSize
        { get { return Entity.JournalDateFontSize; } }

        /// <summary>
        /// The three-argument FromArgb gives a fully opaque color (alpha 255), and the news text
        /// step uses the same RGB value.
        /// </summary>
        protected override D.Color DefaultColor
        { get { return D.Color.FromArgb(102, 92, 72); } }

        /// <summary>
        /// Keeps the size and style of baseFont and only swaps the family to Calibri, so a 9pt bold
        /// base gives 9pt bold Calibri; a null baseFont throws NullReferenceException.
        /// </summary>
        protected override D.Font CreateDefaultFont(D.Font baseFont)
        {
            return new D.Font("Calibri", baseFont.Size, baseFont.Style);
        }

        public override List<Tip> Tips
        {
            get
            {
                return new List<Tip>()
                {
                    new Tip(
                        "What do the news date settings control?",
                        @"<p>The news date settings control the color, size and font for the news date. These settings only affect the news page.</p>")
                };
            }
        }
    }
}
