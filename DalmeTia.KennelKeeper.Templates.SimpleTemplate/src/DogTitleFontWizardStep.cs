/*
 * Font step for the dog's name on the dog page, binding to the entity's DogTitle font, color and
 * size fields and offering defaults for color and font.
 */
using System.Collections.Generic;
using System.Drawing;
using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.BusinessLogic;

namespace DalmeTia.KennelKeeper.Templates.SimpleTemplate
{
    public sealed class DogTitleFontWizardStep : FontWizardStep
    {
        public DogTitleFontWizardStep(SimpleTemplateWebSiteSettings entity) : base(entity)
        {
        }

        public override string Title
        {
            get { return "Select the settings for the dog title"; }
        }

        /// <summary>
        /// This and the other two field properties read Entity on every get, so they follow
        /// whatever that settings object holds.
        /// </summary>
        protected override BindableField<SimpleTemplateWebSiteSettings.Font> Font
        {
            get
            {
                return Entity.DogTitleFont;
            }
        }

        protected override BindableField<SimpleTemplateWebSiteSettings.Color> FontColor
        {
            get
            {
                return Entity.DogTitleFontColor;
            }
        }

        protected override BindableField<int> FontSize
        {
            get
            {
                return Entity.DogTitleFontSize;
            }
        }

        /// <summary>
        /// Same RGB triple as the dog link, front page link and pedigree link steps, so changing it
        /// here leaves those steps as they are.
        /// </summary>
        protected override Color DefaultColor
        {
            get { return Color.FromArgb(210, 112, 5); }
        }

        /// <summary>
        /// Size and style come from baseFont; for a 12 pt italic base this yields Georgia 12 pt
        /// italic.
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
                tips.Add(new Tip("What do the dog title settings control?", "<p>The dog title settings control the color, size and font for the dog's name. These settings only affect the dog page.</p>"));

                return tips;
            }
        }
    }
}
