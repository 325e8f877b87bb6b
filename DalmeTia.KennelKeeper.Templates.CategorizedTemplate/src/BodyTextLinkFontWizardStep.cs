/*
 * Describes one wizard step, for the font, color and size of the parent, offspring and pedigree
 * links on a dog page, built on FontWizardStep. The constructor only passes the settings entity
 * up. The protected overrides then give the base class three bindable fields of that entity, a
 * default color and a default-font factory.
 */
#region Using

using System.Collections.Generic;
using System.Drawing;

using DalmeTia.KennelKeeper.BusinessLogic;
using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.DataModel;
#endregion

namespace DalmeTia.KennelKeeper.Templates.CategorizedTemplate
{
    public sealed class BodyTextLinkFontWizardStep : FontWizardStep
    {
        #region CTors

        public BodyTextLinkFontWizardStep(CategorizedTemplateWebSiteSettings entity)
            :
            base(entity)
        {
        }

        #endregion

        #region IWizardStep Members

        public override string Title
        {
            get { return "Select the settings for the dog page links"; }
        }

        #endregion

        #region FontWizardStep Members

        protected override BindableField<CategorizedTemplateWebSiteSettings.Font> Font
        {
            get { return Entity.LinkTextFont; }
        }

        protected override BindableField<CategorizedTemplateWebSiteSettings.Color> FontColor
        {
            get { return Entity.LinkTextFontColor; }
        }

        protected override BindableField<int> FontSize
        {
            get { return Entity.LinkTextFontSize; }
        }

        /// <summary>
        /// Three-argument FromArgb sets alpha to 255, so this is opaque RGB 204, 255, 0, the same
        /// default as the front page link step.
        /// </summary>
        protected override Color DefaultColor
        {
            get { return Color.FromArgb(0xcc, 0xff, 0x00); }
        }

        /// <summary>
        /// Only the family changes, so a 10pt bold base font yields 10pt bold Trebuchet MS. A null
        /// baseFont throws when its Size is read.
        /// </summary>
        protected override Font CreateDefaultFont(Font baseFont)
        {
            return new Font("Trebuchet MS", baseFont.Size, baseFont.Style);
        }

        #endregion

        #region ITippable Members

        public override List<Tip> Tips
        {
            get
            {
                return new List<Tip>()
                {
                    new Tip(
                       "What do the dog page link settings control?",
                        "<p>The dog page link settings control the link color, size and font. These settings " +
                        "only affect the parents, offspring and pedigree links on the dog page. They do not " +
                        "affect of list of dog links on the left. </p>"
                   )
                };
            }
        }
        #endregion
    }
}
