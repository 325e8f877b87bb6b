/*
 * Font step for the site title, binding to the entity's Title font, color and size fields and
 * supplying an RGB default color and a Trebuchet MS default font.
 */
using System.Collections.Generic;
using System.Drawing;
using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.BusinessLogic;

namespace DalmeTia.KennelKeeper.Templates.SimpleTemplate
{
    public sealed class TitleFontWizardStep : FontWizardStep
    {
        public TitleFontWizardStep(SimpleTemplateWebSiteSettings entity) : base(entity)
        {
        }

        public override string Title
        {
            get { return "Select the settings for the title"; }
        }

        /// <summary>
        /// All three field properties read from the Entity passed to the constructor, so the step
        /// holds no settings of its own.
        /// </summary>
        protected override BindableField<SimpleTemplateWebSiteSettings.Font> Font
        {
            get
            {
                return Entity.TitleFont;
            }
        }

        protected override BindableField<SimpleTemplateWebSiteSettings.Color> FontColor
        {
            get
            {
                return Entity.TitleFontColor;
            }
        }

        protected override BindableField<int> FontSize
        {
            get
            {
                return Entity.TitleFontSize;
            }
        }

        /// <summary>
        /// A System.Drawing color from RGB components used by no other step here; FontColor holds
        /// the settings' own Color type.
        /// </summary>
        protected override Color DefaultColor
        {
            get { return Color.FromArgb(204, 255, 0); }
        }

        /// <summary>
        /// Size and style follow baseFont; an 18 pt bold base gives Trebuchet MS 18 pt bold.
        /// </summary>
        protected override Font CreateDefaultFont(Font baseFont)
        {
            return new Font("Trebuchet MS", baseFont.Size, baseFont.Style);
        }

        public override List<Tip> Tips
        {
            get
            {
                List<Tip> tips = new List<Tip>();
                tips.Add(new Tip("What do the title settings control?", "<p>The title settings control the color, size and font for the website title (kennel name). The title color also affects the selected menu's color. These settings affect all pages.</p>"));

                return tips;
            }
        }
    }
}
