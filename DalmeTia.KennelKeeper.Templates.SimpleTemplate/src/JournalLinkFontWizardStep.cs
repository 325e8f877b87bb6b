/*
 * Font step for links on the news page: its font, color and size bind to the entity's JournalLink
 * fields, with black and Arial as the defaults.
 */
using System.Collections.Generic;
using System.Drawing;
using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.BusinessLogic;

namespace DalmeTia.KennelKeeper.Templates.SimpleTemplate
{
    public sealed class JournalLinkFontWizardStep : FontWizardStep
    {
        public JournalLinkFontWizardStep(SimpleTemplateWebSiteSettings entity) : base(entity)
        {
        }

        public override string Title
        {
            get { return "Select the settings for the news links"; }
        }

        /// <summary>
        /// The three bound fields are read from Entity on each get, tying the step to the settings
        /// object passed to the constructor.
        /// </summary>
        protected override BindableField<SimpleTemplateWebSiteSettings.Font> Font
        {
            get
            {
                return Entity.JournalLinkFont;
            }
        }

        protected override BindableField<SimpleTemplateWebSiteSettings.Color> FontColor
        {
            get
            {
                return Entity.JournalLinkFontColor;
            }
        }

        protected override BindableField<int> FontSize
        {
            get
            {
                return Entity.JournalLinkFontSize;
            }
        }

        /// <summary>
        /// A System.Drawing color constant; the bound FontColor uses the settings' own Color type
        /// instead.
        /// </summary>
        protected override Color DefaultColor
        {
            get { return Color.Black; }
        }

        /// <summary>
        /// Size and style pass through unchanged; a 10 pt underline base gives Arial 10 pt
        /// underline.
        /// </summary>
        protected override Font CreateDefaultFont(Font baseFont)
        {
            return new Font("Arial", baseFont.Size, baseFont.Style);
        }

        public override List<Tip> Tips
        {
            get
            {
                List<Tip> tips = new List<Tip>();
                tips.Add(new Tip("What do the news date settings control?", "<p>The news date settings control the color, size and font of the news dates, entries and navigation links. These settings only affect the news page.</p>"));

                return tips;
            }
        }
    }
}
