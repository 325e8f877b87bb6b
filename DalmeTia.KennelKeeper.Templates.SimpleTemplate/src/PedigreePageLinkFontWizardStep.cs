/*
 * Font step for the dogs listed on the pedigree page: it binds to the entity's
 * PedigreePageLinkText font, color and size fields and supplies an RGB default color and a Georgia
 * default font.
 */
using System.Collections.Generic;
using System.Drawing;
using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.BusinessLogic;

namespace DalmeTia.KennelKeeper.Templates.SimpleTemplate
{
    public sealed class PedigreePageLinkFontWizardStep : FontWizardStep
    {
        public PedigreePageLinkFontWizardStep(SimpleTemplateWebSiteSettings entity) : base(entity)
        {
        }


        public override string Title
        {
            get { return "Select the settings for the dogs on the pedigree page"; }
        }

        /// <summary>
        /// Font, FontColor and FontSize all read from the Entity passed to the constructor, so the
        /// step works on that one settings object.
        /// </summary>
        protected override BindableField<SimpleTemplateWebSiteSettings.Font> Font
        {
            get
            {
                return Entity.PedigreePageLinkTextFont;
            }
        }

        protected override BindableField<SimpleTemplateWebSiteSettings.Color> FontColor
        {
            get
            {
                return Entity.PedigreePageLinkTextFontColor;
            }
        }

        protected override BindableField<int> FontSize
        {
            get
            {
                return Entity.PedigreePageLinkTextFontSize;
            }
        }

        /// <summary>
        /// Shares its RGB triple with the dog link, dog title and front page link steps; it is a
        /// System.Drawing color, not the settings' Color type.
        /// </summary>
        protected override Color DefaultColor
        {
            get { return Color.FromArgb(210, 112, 5); }
        }

        /// <summary>
        /// Only the family is swapped; an 8 pt bold base yields Georgia 8 pt bold.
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
                tips.Add(new Tip("What do the dogs on the pedigree page settings control?", "<p>The dogs on the pedigree page settings control the color, size and font of the dogs on the pedigree page. For the dogs that have links associated, the color, size and font settings are affected. For the dogs that do not have links associated, only the size and font settings are affected.</p>"));

                return tips;
            }
        }
    }
}
