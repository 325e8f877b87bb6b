/*
 * Edits the website menu font by binding the shared FontWizardStep logic to the entity's menu
 * font, colour and size fields. It supplies its own defaults, white and Courier New, instead of
 * the light grey and Trebuchet MS used by the body text steps. Its tips explain that the colour
 * applies only to menus that are not selected.
 */
using System.Collections.Generic;
using System.Drawing;
using DalmeTia.KennelKeeper.BusinessLogic;
using DalmeTia.KennelKeeper.Binding;

namespace DalmeTia.KennelKeeper.Templates.CategorizedTemplate
{
    public sealed class MenuFontWizardStep : FontWizardStep
    {
        public MenuFontWizardStep(CategorizedTemplateWebSiteSettings entity)
            : base(entity)
        {
        }

        public override string Title
        {
            get { return "Select the settings for the menu"; }
        }

        protected override BindableField<CategorizedTemplateWebSiteSettings.Font> Font
        {
            get { return Entity.MenuFont; }
        }

        protected override BindableField<CategorizedTemplateWebSiteSettings.Color> FontColor
        {
            get { return Entity.MenuFontColor; }
        }

        protected override BindableField<int> FontSize
        {
            get { return Entity.MenuFontSize; }
        }

        protected override Color DefaultColor
        {
            // White: all three components are at their maximum of 255.
            get { return Color.FromArgb(255, 255, 255); }
        }

        /// <summary>
        /// Only the family changes; size and style come from baseFont, so a 9 pt regular base
        /// becomes 9 pt regular Courier New.
        /// </summary>
        protected override Font CreateDefaultFont(Font baseFont)
        {
            return new Font("Courier New", baseFont.Size, baseFont.Style);
        }

        /// <summary>
        /// Each read builds a fresh list of two tips, one on what the settings cover and one on why
        /// the selected menu ignores this colour.
        /// </summary>
        public override List<DalmeTia.KennelKeeper.BusinessLogic.Tip> Tips
        {
            get
            {
                return new List<DalmeTia.KennelKeeper.BusinessLogic.Tip>(new DalmeTia.KennelKeeper.BusinessLogic.Tip[]{
                new DalmeTia.KennelKeeper.BusinessLogic.Tip("What do the menu settings control?", "<p>The menu settings control the color, size and font for the website menus. The color only affects the non-selected menus. These settings affect all pages.</p>"),
                new DalmeTia.KennelKeeper.BusinessLogic.Tip("Why does the color not apply to the selected menu?", "<p>The color is only applied to the non-selected menu. The selected menu's color is controlled by the title color for aesthetic purposes. This affects all pages.</p>")});
            }
        }
    }
}
