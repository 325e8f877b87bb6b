/*
 * Describes the wizard step for the font, color and size of the dogs in the left-hand list that
 * are not the current selection, built on FontWizardStep. The entity goes to the base constructor.
 * The overrides point the base class at the NonSelectedDogListLinkTextFont, color and size fields
 * and supply fallbacks.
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
    public sealed class DogListNonSelectedFontWizardStep : FontWizardStep
    {
        #region CTors

        public DogListNonSelectedFontWizardStep(CategorizedTemplateWebSiteSettings entity)
            : 
            base(entity)
        {
        }

        #endregion

        #region IWizardStep Members

        public override string Title
        {
            get { return "Select the settings for the non-selected dogs in the list"; }
        }

        #endregion

        #region FontWizardStep Members

        protected override BindableField<CategorizedTemplateWebSiteSettings.Font> Font
        {
            get { return Entity.NonSelectedDogListLinkTextFont; }
        }

        protected override BindableField<CategorizedTemplateWebSiteSettings.Color> FontColor
        {
            get { return Entity.NonSelectedDogListLinkTextFontColor; }
        }

        protected override BindableField<int> FontSize
        {
            get { return Entity.NonSelectedDogListLinkTextFontSize; }
        }

        /// <summary>
        /// Opaque gray, RGB 153, 153, 153, with alpha 255 from the three-argument FromArgb. The
        /// selected-dog step defaults to white, so the two list states differ from the start.
        /// </summary>
        protected override Color DefaultColor
        {
            get { return Color.FromArgb(0x99, 0x99, 0x99); }
        }

        /// <summary>
        /// Same family as the selected-dog step, with size and style taken from baseFont; 9pt
        /// regular becomes 9pt regular Lucida Grande.
        /// </summary>
        protected override Font CreateDefaultFont(Font baseFont)
        {
            return new Font("Lucida Grande", baseFont.Size, baseFont.Style);
        }

        #endregion

        #region ITippable Members

        /// <summary>
        /// Builds a new one-item list on every read, so a caller that changes it leaves later reads
        /// unaffected.
        /// </summary>
        public override List<Tip> Tips
        {
            get
            {
                return new List<Tip>()
                {
                    new Tip(
                       "What do the non-selected dogs in list settings control?",
                        "<p>The non-selected dogs in list settings control the color, size and font for " +
                        "dogs that are not selected in the list on the left. These settings affect all pages " +
                        "that display the dog list.</p>"
                   )
                };
            }
        }
        #endregion
    }
}
