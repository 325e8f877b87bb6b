/*
 * Font step for links inside the front page text: it binds to the entity's FrontPageLinkText font,
 * color and size fields and supplies a default color plus a Verdana default font.
 */
using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.BusinessLogic;
using System.Collections.Generic;
using System.Drawing;

namespace DalmeTia.KennelKeeper.Templates.SimpleTemplate
{
    public sealed class FrontPageLinkFontWizardStep : FontWizardStep
    {
        public FrontPageLinkFontWizardStep(SimpleTemplateWebSiteSettings entity) : base(entity)
        {
        }


        public override string Title
        {
            get { return "Select the settings for the links on the front page"; }
        }

        /// <summary>
        /// The three field properties all read from the single Entity passed to the constructor, so
        /// what the step binds is that object's state.
        /// </summary>
        protected override BindableField<SimpleTemplateWebSiteSettings.Font> Font
        {
            get
            {
                return Entity.FrontPageLinkTextFont;
            }
        }

        protected override BindableField<SimpleTemplateWebSiteSettings.Color> FontColor
        {
            get
            {
                return Entity.FrontPageLinkTextFontColor;
            }
        }

        protected override BindableField<int> FontSize
        {
            get
            {
                return Entity.FrontPageLinkTextFontSize;
            }
        }

        /// <summary>
        /// Returns System.Drawing.Color, while FontColor holds the settings' own Color type; the
        /// two are distinct types, and this RGB triple is also used by the dog link, dog title and
        /// pedigree steps.
        /// </summary>
        protected override Color DefaultColor
        {
            get { return Color.FromArgb(210, 112, 5); }
        }

        /// <summary>
        /// Verdana default with the base font's size and style, as the front page text has.
        /// </summary>
        protected override Font CreateDefaultFont(Font baseFont)
        {
            return new Font("Verdana", baseFont.Size, baseFont.Style);
        }

        public override List<Tip> Tips
        {
            get
            {
                // A fresh list on each get; the tip body is HTML, a single paragraph.
                List<Tip> tips = new List<Tip>();
                tips.Add(new Tip("What do the front page link settings control?", "<p>The front page link settings control the color, size and font of any links in the front page text. These settings only affect the front page.</p>"));

                return tips;
            }
        }
    }
}
