/*
 * Sets up the shared font step for news titles, binding the base FontWizardStep to the entity's
 * JournalTitleFont, JournalTitleFontColor and JournalTitleFontSize fields. It supplies an opaque
 * default color of its own, a Calibri default font that keeps the base font's size and style, and
 * one HTML help tip.
 */
using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.BusinessLogic;
using System.Collections.Generic;
using D = System.Drawing;

namespace DalmeTia.KennelKeeper.Templates.MenuBasedCategorizationTemplate
{
    public sealed class JournalTitleFontWizardStep : FontWizardStep
    {
        public JournalTitleFontWizardStep(MenuBasedCategorizationWebSiteSettings entity)
            : base(entity)
        { }

        public override string Title
        { get { return "Select the settings for the news title"; } }

        protected override BindableField<MenuBasedCategorizationWebSiteSettings.Font> Font
        { get { return Entity.JournalTitleFont; } }

        protected override BindableField<MenuBasedCategorizationWebSiteSettings.Color> FontColor
        { get { return Entity.JournalTitleFontColor; } }

        protected override BindableField<int> FontSize
        { get { return Entity.JournalTitleFontSize; } }

        /// <summary>
        /// Alpha is 255 here, because FromArgb with three arguments never makes a translucent
        /// color.
        /// </summary>
        protected override D.Color DefaultColor
        { get { return D.Color.FromArgb(207, 58, 5); } }

        protected override D.Font CreateDefaultFont(D.Font baseFont)
        {
            // For example, a 14pt bold base gives 14pt bold Calibri; reading Size on a null
            // baseFont throws NullReferenceException.
            return new D.Font("Calibri", baseFont.Size, baseFont.Style);
        }

        public override List<Tip> Tips
        {
            get
            {
                return new List<Tip>()
                {
                    new Tip(
                        "What do the news title settings control?",
                        @"<p>The news title settings control the color, size and font of the news titles. These settings only affect the news page.</p>")
                };
            }
        }
    }
}
