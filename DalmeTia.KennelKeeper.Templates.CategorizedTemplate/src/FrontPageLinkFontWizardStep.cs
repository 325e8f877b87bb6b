/*
 * Describes the wizard step for the font, color and size of links inside the front page text,
 * built on FontWizardStep. The overrides bind the FrontPageLinkText fields of the settings entity
 * passed to the constructor and give the base class a default color and font. The tip limits the
 * effect to the front page.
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
    public sealed class FrontPageLinkFontWizardStep : FontWizardStep
    {
        #region CTors

        public FrontPageLinkFontWizardStep(CategorizedTemplateWebSiteSettings entity)
            :
            base(entity)
        {
        }

        #endregion

        #region IWizardStep Members

        public override string Title
        {
            get { return "Select the settings for the links in the front page text"; }
        }

        #endregion

        #region FontWizardStep Members

        protected override BindableField<CategorizedTemplateWebSiteSettings.Font> Font
        {
            get { return Entity.FrontPageLinkTextFont; }
        }

        protected override BindableField<CategorizedTemplateWebSiteSettings.Color> FontColor
        {
            get { return Entity.FrontPageLinkTextFontColor; }
        }

        protected override BindableField<int> FontSize
        {
            get { return Entity.FrontPageLinkTextFontSize; }
        }

        /// <summary>
        /// Opaque RGB 204, 255, 0. The dog page link step starts from this same color and the same
        /// Trebuchet MS family.
        /// </summary>
        protected override Color DefaultColor
        {
            get { return Color.FromArgb(0xcc, 0xff, 0x00); }
        }

        /// <summary>
        /// Copies size and style from baseFont, so a 12pt italic base becomes 12pt italic Trebuchet
        /// MS.
        /// </summary>
        protected override Font CreateDefaultFont(Font baseFont)
        {
            return new Font("Trebuchet MS", baseFont.Size, baseFont.Style);
        }

        #endregion

        #region ITippable Members

        /// <summary>
        /// A fresh single-tip list is built on every read, and its body is an HTML paragraph.
        /// </summary>
        public override List<Tip> Tips
        {
            get
            {
                return new List<Tip>()
                {
                    new Tip(
                        "What do the front page link settings control?",
                        "<p>The front page link settings control the color, size and font of any links in the " +
                        "front page text. These settings only affect the front page.</p>"
                )
                };
            }
        }
        #endregion
    }
}
