/*
 * Supplies the font wizard step for the dog description text. It fills in the inherited
 * FontWizardStep overrides: the settings entity's BodyTextFont, BodyTextFontColor and
 * BodyTextFontSize fields, a title, tips, a default color and a Georgia default font.
 */
using System.Collections.Generic;
using System.Windows.Forms;

using DalmeTia.KennelKeeper.BusinessLogic;

namespace DalmeTia.KennelKeeper.Templates.SimpleTemplate
{
    public sealed class BodyTextFontWizardStep : FontWizardStep
    {
        public BodyTextFontWizardStep(SimpleTemplateWebSiteSettings entity)
            : base(entity)
        {
        }

        public override string Title { get { return "Select the settings for the dog text"; } }
        protected override Binding.BindableField<SimpleTemplateWebSiteSettings.Font> Font { get { return this.Entity.BodyTextFont; } }
        protected override Binding.BindableField<SimpleTemplateWebSiteSettings.Color> FontColor { get { return this.Entity.BodyTextFontColor; } }
        protected override Binding.BindableField<int> FontSize { get { return this.Entity.BodyTextFontSize; } }
        /// <summary>
        /// FromArgb with three arguments sets alpha to 255, so this is the opaque RGB color (100,
        /// 100, 81).
        /// </summary>
        protected override System.Drawing.Color DefaultColor { get { return System.Drawing.Color.FromArgb(100, 100, 81); } }

        protected override System.Drawing.Font CreateDefaultFont(System.Drawing.Font baseFont)
        {
            // Only the family changes. Size and style are copied from baseFont, so an 11 pt bold
            // base font gives 11 pt bold Georgia.
            return new System.Drawing.Font("Georgia", baseFont.Size, baseFont.Style);
        }

        /// <summary>
        /// A new list is built on every get, so a caller that changes the returned list does not
        /// affect later reads.
        /// </summary>
        public override List<Tip> Tips
        {
            get
            {

                return new List<Tip>(new Tip[] {
                    new Tip("What is the dog text?",
@"<p>The dog text is the dog's description that is shown on the dog's page, excluding any links.</p>"),
                    
                    new Tip("What do the dog text settings control?",
@"<p>The dog text settings control the dog text color, size and font, but not the links, menus and titles. These settings only affect the dog page.</p>")});
            }
        }
    }
}
