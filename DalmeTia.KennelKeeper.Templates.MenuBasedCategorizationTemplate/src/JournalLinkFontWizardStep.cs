/*
 * Sets up the shared font step for the links inside news text. It binds the base FontWizardStep to
 * the entity's JournalLinkFont, JournalLinkFontColor and JournalLinkFontSize fields. Compared with
 * the date and text steps, only its default color differs among the defaults, and the default font
 * is still Calibri built from the base font.
 */
using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.BusinessLogic;
using System.Collections.Generic;
using D = System.Drawing;

namespace DalmeTia.KennelKeeper.Templates.MenuBasedCategorizationTemplate
{
    public sealed class JournalLinkFontWizardStep : FontWizardStep
    {
        public JournalLinkFontWizardStep(MenuBasedCategorizationWebSiteSettings entity)
            : base(entity)
        { }

        public override string Title
        { get { return "Select the settings for the news links"; } }

        protected override BindableField<MenuBasedCategorizationWebSiteSettings.Font> Font
        { get { return Entity.JournalLinkFont; } }

        protected override BindableField<MenuBasedCategorizationWebSiteSettings.Color> FontColor
        { get { return Entity.JournalLinkFontColor; } }

        protected override BindableField<int> FontSize
        { get { return Entity.JournalLinkFontSize; } }

        /// <summary>
        /// Opaque RGB 198, 89, 43, which is a different default from the date and text steps and
        /// from the title step.
        /// </summary>
        protected override D.Color DefaultColor
        { get { return D.Color.FromArgb(198, 89, 43); } }

        protected override D.Font CreateDefaultFont(D.Font baseFont)
        {
            // Only the family changes; a 12pt regular base gives 12pt regular Calibri, and a null
            // baseFont throws.
            return new D.Font("Calibri", baseFont.Size, baseFont.Style);
        }

        public override List<Tip> Tips
        {
            get
            {
                // The tip body is an HTML paragraph string, built anew on each read of Tips.
                return new List<Tip>()
                {
                    new Tip(
                        "What do the news links settings control?",
                        @"<p>The news links settings control the color, size and font for the links in the news text. These settings only affect the news page.</p>")
                };
            }
        }
    }
}
