/*
 * Font step for the links on the dog page: its font, color and size all bind to the entity's
 * LinkInDog fields, and it supplies a default color and a Georgia default font.
 */
using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.BusinessLogic;
using System.Collections.Generic;
using System.Drawing;

namespace DalmeTia.KennelKeeper.Templates.SimpleTemplate
{
    public sealed class DogLinkFontWizardStep : FontWizardStep
    {
        public DogLinkFontWizardStep(SimpleTemplateWebSiteSettings entity) : base(entity)
        {
        }


        public override string Title
        {
            get { return "Select the settings for the dog page links"; }
        }

        /// <summary>
        /// All three fields come from the Entity given to the constructor, so the step works on
        /// that one settings object.
        /// </summary>
        protected override BindableField<SimpleTemplateWebSiteSettings.Font> Font
        {
            get
            {
                return Entity.LinkInDogFont;
            }
        }

        protected override BindableField<SimpleTemplateWebSiteSettings.Color> FontColor
        {
            get
            {
                return Entity.LinkInDogFontColor;
            }
        }

        protected override BindableField<int> FontSize
        {
            get
            {
                return Entity.LinkInDogFontSize;
            }
        }

        /// <summary>
        /// A System.Drawing color, a separate type from the settings' own Color that FontColor
        /// holds.
        /// </summary>
        protected override Color DefaultColor
        {
            get { return Color.FromArgb(210, 112, 5); }
        }

        /// <summary>
        /// Only the family changes: a 10 pt bold base font gives Georgia 10 pt bold.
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
                tips.Add(new Tip("What do the dog page link settings control?", "<p>The dog page link settings control the link color, size and font. These settings only affect the parents, offspring and pedigree links on the dog page.</p>"));

                return tips;
            }
        }
    }
}
