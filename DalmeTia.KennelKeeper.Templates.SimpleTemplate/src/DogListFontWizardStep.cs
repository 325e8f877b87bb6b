/*
 * Font step for the dog list links that are not selected. It points the inherited font, color and
 * size fields at the entity's DogListFont, DogListFontColor and DogListFontSize settings. It also
 * supplies this step's default color, a Georgia default font and one help tip whose body is HTML.
 */
using System.Drawing;
using System.Collections.Generic;
using DalmeTia.KennelKeeper.BusinessLogic;
using DalmeTia.KennelKeeper.Binding;

namespace DalmeTia.KennelKeeper.Templates.SimpleTemplate
{
    public sealed class DogListFontWizardStep : FontWizardStep
    {
        public DogListFontWizardStep(SimpleTemplateWebSiteSettings entity)
            : base(entity)
        {
        }

        public override string Title
        {
            get { return "Select the settings for the non-selected dog list links"; }
        }

        protected override BindableField<SimpleTemplateWebSiteSettings.Font> Font
        {
            get { return Entity.DogListFont; }
        }

        protected override BindableField<SimpleTemplateWebSiteSettings.Color> FontColor
        {
            get { return Entity.DogListFontColor; }
        }

        protected override BindableField<int> FontSize
        {
            get { return Entity.DogListFontSize; }
        }

        protected override Color DefaultColor
        {
            // RGB default for this step's color; the news link step returns a different one.
            get { return Color.FromArgb(87, 84, 71); }
        }

        protected override Font CreateDefaultFont(Font baseFont)
        {
            // Keeps the size and style of baseFont and swaps only the family, so a 12pt bold base
            // becomes 12pt bold Georgia.
            return new Font("Georgia", baseFont.Size, baseFont.Style);
        }

        public override List<Tip> Tips
        {
            get
            {
                // A new list is built on each read, so changing a returned list doesn't affect
                // later reads.
                return new List<Tip>
                {
                    new Tip(
                        "What do the non-selected dogs in list settings control?",
                        @"<p>The non-selected dogs in list settings control the color, size and font for dogs that are not selected in the list on the left. These settings affect all pages that display the dog list.</p>"
                    ),
                };
            }
        }
    }
}
