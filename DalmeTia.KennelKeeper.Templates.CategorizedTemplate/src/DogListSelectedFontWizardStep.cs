/*
 * Describes the wizard step for the font, color and size of the dog currently selected in the
 * left-hand list, built on FontWizardStep. Its overrides bind the SelectedDogListLinkTextFont,
 * color and size fields of the entity given to the constructor. They also provide the defaults the
 * base class can fall back to.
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
    public sealed class DogListSelectedFontWizardStep : FontWizardStep
    {
        #region CTors

        public DogListSelectedFontWizardStep(CategorizedTemplateWebSiteSettings entity)
            :
            base(entity)
        {
        }

        #endregion

        #region IWizardStep Members

        public override string Title
        {
            get { return "Select the settings for the selected dog in the list"; }
        }

        #endregion

        #region FontWizardStep Members

        /// <summary>
        /// These three fields are separate from the NonSelected ones the sibling step binds, so
        /// each list state is set on its own.
        /// </summary>
        protected override BindableField<CategorizedTemplateWebSiteSettings.Font> Font
        {
            get { return Entity.SelectedDogListLinkTextFont; }
        }

        protected override BindableField<CategorizedTemplateWebSiteSettings.Color> FontColor
        {
            get { return Entity.SelectedDogListLinkTextFontColor; }
        }

        protected override BindableField<int> FontSize
        {
            get { return Entity.SelectedDogListLinkTextFontSize; }
        }

        /// <summary>
        /// Opaque white, RGB 255, 255, 255, with alpha 255 from the three-argument FromArgb.
        /// </summary>
        protected override Color DefaultColor
        {
            get { return Color.FromArgb(0xff, 0xff, 0xff); }
        }

        /// <summary>
        /// Keeps baseFont's size and style and sets the family to Lucida Grande. The new font is
        /// measured in points, this constructor's default unit.
        /// </summary>
        protected override Font CreateDefaultFont(Font baseFont)
        {
            return new Font("Lucida Grande", baseFont.Size, baseFont.Style);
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
                       "What do the selected dog in list settings control?",
                        "<p>The selected dog in list settings control the color, size and font for " +
                        "the dog that is selected in the list on the left. These settings affect " +
                        "all pages that display the dog list.</p>"
                   )
                };
            }
        }
        #endregion
    }
}
