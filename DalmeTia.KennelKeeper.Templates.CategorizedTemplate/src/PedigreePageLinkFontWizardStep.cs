/*
 * Describes the wizard step for the font, color and size of the dog names on the pedigree page,
 * built on FontWizardStep. The overrides bind the PedigreePageLinkText fields of the settings
 * entity handed to the constructor. They also give the base class a default color and a
 * default-font factory.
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
    public sealed class PedigreePageLinkFontWizardStep : FontWizardStep
    {
        #region CTors

        public PedigreePageLinkFontWizardStep(CategorizedTemplateWebSiteSettings entity)
            :
            base(entity)
        {
        }

        #endregion

        #region IWizardStep Members

        public override string Title
        {
            get { return "Select the settings for the dogs on the pedigree page"; }
        }

        #endregion

        #region FontWizardStep Members

        protected override BindableField<CategorizedTemplateWebSiteSettings.Font> Font
        {
            get { return Entity.PedigreePageLinkTextFont; }
        }

        /// <summary>
        /// This field is bound the same way for every dog. The tip tells users the color shows only
        /// on dogs that have links, while size and font apply to all.
        /// </summary>
        protected override BindableField<CategorizedTemplateWebSiteSettings.Color> FontColor
        {
            get { return Entity.PedigreePageLinkTextFontColor; }
        }

        protected override BindableField<int> FontSize
        {
            get { return Entity.PedigreePageLinkTextFontSize; }
        }

        /// <summary>
        /// Opaque RGB 198, 89, 43, with alpha 255 from the three-argument FromArgb.
        /// </summary>
        protected override Color DefaultColor
        {
            get { return Color.FromArgb(0xc6, 0x59, 0x2b); }
        }

        /// <summary>
        /// Uses the Trebuchet MS family with baseFont's size and style, so a 10pt regular base
        /// gives 10pt regular Trebuchet MS.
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
                        "What do the dog settings on the pedigree page control?",
                        "<p>The dogs on the pedigree page settings control the color, size and font of the " +
                        "dogs on the pedigree page. For the dogs that have links associated, the color, size " +
                        "and font settings are affected. For the dogs that do not have links associated, only the " +
                        "size and font settings are affected.</p>"
                )
                };
            }
        }
        #endregion
    }
}
