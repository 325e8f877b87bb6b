/*
 * Defines the wizard step for the dog title's font, color and size. It points the shared font step
 * logic at the DogTitle fields of the site settings. Its defaults are black and Georgia, and its
 * tip says these settings affect only the dog page.
 */
using System.Collections.Generic;
using DalmeTia.KennelKeeper.BusinessLogic;
using System.Windows.Forms;
using System.Drawing;
using DalmeTia.KennelKeeper.Binding;

namespace DalmeTia.KennelKeeper.Templates.MenuBasedCategorization
{
    public sealed class DogTitleFontWizardStep : FontWizardStep
    {
        public DogTitleFontWizardStep(MultipleDogsPerPageTemplateWebSiteSettings entity) : base(entity) { }

        public override string Title
        {
            get { return "Select the settings for the dog title"; }
        }

        /// <summary>
        /// These three properties choose which settings the inherited font step edits. All three
        /// read from Entity, which holds the settings object passed to the constructor.
        /// </summary>
        protected override BindableField<MultipleDogsPerPageTemplateWebSiteSettings.Font> Font
        {
            get { return Entity.DogTitleFont; }
        }

        protected override BindableField<MultipleDogsPerPageTemplateWebSiteSettings.Color> FontColor
        {
            get { return Entity.DogTitleFontColor; }
        }

        protected override BindableField<int> FontSize
        {
            get { return Entity.DogTitleFontSize; }
        }

        protected override Color DefaultColor
        {
            get
            {
                return Color.FromArgb(0, 0, 0);
            }
        }

        protected override Font CreateDefaultFont(Font baseFont)
        {
            // Keeps the size and style of baseFont and changes only the family, so a 10-point bold
            // base becomes 10-point bold Georgia.
            return new Font("Georgia", baseFont.Size, baseFont.Style);
        }

        public override List<Tip> Tips
        {
            get
            {
                return new List<Tip>()
                {
                    new Tip(
                        "What do the dog title settings control?", 
                        "<p>The dog title settings control the color, size " +
                        "and font for the dog's name. These settings " +
                        "only affect the dog page.</p>")
                };
            }
        }
    }
}
