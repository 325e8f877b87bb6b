/*
 * Font step for the front page body text, binding to the entity's FrontPageText font, color and
 * size fields, with black and Times New Roman as defaults.
 */
using System.Collections.Generic;
using System.Drawing;
using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.BusinessLogic;

namespace DalmeTia.KennelKeeper.Templates.SimpleTemplate
{
    public sealed class FrontPageTextFontWizardStep : FontWizardStep
    {
        public FrontPageTextFontWizardStep(SimpleTemplateWebSiteSettings entity) : base(entity)
        {
        }

        public override string Title
        {
            get { return "Select the settings for the front page text"; }
        }

        /// <summary>
        /// Resolved from Entity on each access, so a step built on another settings object binds
        /// that object's fields instead.
        /// </summary>
        protected override BindableField<SimpleTemplateWebSiteSettings.Font> Font
        {
            get
            {
                return Entity.FrontPageTextFont;
            }
        }

        protected override BindableField<SimpleTemplateWebSiteSettings.Color> FontColor
        {
            get
            {
                return Entity.FrontPageTextFontColor;
            }
        }

        protected override BindableField<int> FontSize
        {
            get
            {
                return Entity.FrontPageTextFontSize;
            }
        }

        /// <summary>
        /// A System.Drawing color constant, not the settings' Color type carried by FontColor.
        /// </summary>
        protected override Color DefaultColor
        {
            get { return Color.Black; }
        }

        /// <summary>
        /// Copies size and style and sets only the family; a 9 pt regular base gives Times New
        /// Roman 9 pt regular.
        /// </summary>
        protected override Font CreateDefaultFont(Font baseFont)
        {
            return new Font("Times New Roman", baseFont.Size, baseFont.Style);
        }

        public override List<Tip> Tips
        {
            get
            {
                List<Tip> tips = new List<Tip>();
                tips.Add(new Tip("What do the front page text settings control?", "<p>The front page text settings control the color, size and font for the front page text. These settings only affect the front page.</p>"));

                return tips;
            }
        }
    }
}
