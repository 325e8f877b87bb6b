/*
 * Font step for the site menus, binding to the entity's Menu font, color and size fields and
 * supplying an RGB default color and a Georgia default font.
 */
using System.Collections.Generic;
using System.Drawing;
using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.BusinessLogic;

namespace DalmeTia.KennelKeeper.Templates.SimpleTemplate
{
    public sealed class MenuFontWizardStep : FontWizardStep
    {
        public MenuFontWizardStep(SimpleTemplateWebSiteSettings entity) : base(entity)
        {
        }

        public override string Title
        {
            get { return "Select the settings for the menu"; }
        }

        /// <summary>
        /// Each of the three field properties reads Entity on every get, so the step follows the
        /// settings object it was built with.
        /// </summary>
        protected override BindableField<SimpleTemplateWebSiteSettings.Font> Font
        {
            get
            {
                return Entity.MenuFont;
            }
        }

        protected override BindableField<SimpleTemplateWebSiteSettings.Color> FontColor
        {
            get
            {
                return Entity.MenuFontColor;
            }
        }

        protected override BindableField<int> FontSize
        {
            get
            {
                return Entity.MenuFontSize;
            }
        }

        /// <summary>
        /// An RGB triple used by no other step here; it is a System.Drawing color, unlike
        /// FontColor's type.
        /// </summary>
        protected override Color DefaultColor
        {
            get { return Color.FromArgb(87, 84, 71); }
        }

        /// <summary>
        /// A 10 pt regular base font gives Georgia 10 pt regular; only the family changes.
        /// </summary>
        protected override Font CreateDefaultFont(Font baseFont)
        {
            return new Font("Georgia", baseFont.Size, baseFont.Style);
        }

        public override List<Tip> Tips
        {
            get
            {
                List<Tip> tips = new List<Tip>();
                tips.Add(new Tip("What do the menu settings control?", "<p>The menu settings control the color, size and font for the website menus. These settings affect all pages.</p>"));

                return tips;
            }
        }
    }
}
