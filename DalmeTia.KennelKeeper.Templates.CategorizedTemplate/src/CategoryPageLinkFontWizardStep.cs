/*
 * Adapts the shared font step to links on the category page. It points the base step's font, color
 * and size fields at the CategoryLink properties of the settings object it is given, and it
 * supplies a default color, a default typeface and one tip. FontWizardStep.GetWizardBody builds
 * and binds every control from these members.
 */
#region Using

using DalmeTia.KennelKeeper.BusinessLogic;
using System.Collections.Generic;
using DalmeTia.KennelKeeper.DataModel;
using DalmeTia.KennelKeeper.Binding.Controls;
using System.Drawing;
using DalmeTia.KennelKeeper.Binding;

#endregion

namespace DalmeTia.KennelKeeper.Templates.CategorizedTemplate
{
    public sealed class CategoryPageLinkFontWizardStep : FontWizardStep
	{
        public CategoryPageLinkFontWizardStep(CategorizedTemplateWebSiteSettings entity) : base (entity) { }

        public override string Title
        {
            get { return "Select the settings for the links on the category page"; }
        }

        protected override BindableField<CategorizedTemplateWebSiteSettings.Font> Font
        {
            // Font, FontColor and FontSize all read from Entity, the object passed to the
            // constructor. The three combo boxes therefore edit that object's category link
            // properties.
            get { return Entity.CategoryLinkFont; }
        }

        protected override BindableField<CategorizedTemplateWebSiteSettings.Color> FontColor
        {
            get { return Entity.CategoryLinkColor; }
        }

        protected override BindableField<int> FontSize
        {
            get { return Entity.CategoryLinkSize; }
        }

        protected override Color DefaultColor
        {
            get { return Color.FromArgb(204, 255, 0); }
        }

        /// <summary>
        /// The base step calls this only for the Default entry in the font list. It keeps the size
        /// and style of the combo box font and changes the family to Lucida Grande.
        /// </summary>
        protected override Font CreateDefaultFont(Font baseFont)
        {
            return new Font("Lucida Grande", baseFont.Size, baseFont.Style);
        }

        public override List<Tip> Tips
        {
            get
            {
                return new List<Tip>()
                {
                    new Tip("What do the category page link settings control?",
                        "<p>The category page link settings control the color, size and font for the links for each category, but not the category description text. " +
                        "These settings only affect the category page.</p>")
                };
            }
        }
	}
}
