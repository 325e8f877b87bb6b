/*
 * Two font steps for the website menu, one for items that are not selected and one for the
 * selected item. Both inherit the whole body from FontWizardStep. They differ only in which trio
 * of font, colour and size fields of the settings entity they bind, and in their titles and tips.
 * The default colour and the Helvetica preview for Default are the same in both.
 */
using System.Drawing;
using DalmeTia.KennelKeeper.BusinessLogic;

namespace DalmeTia.KennelKeeper.Templates.MenuBasedCategorization {

    public sealed class MenuFontWizardStep : FontWizardStep {
        public MenuFontWizardStep(MultipleDogsPerPageTemplateWebSiteSettings entity) : base(entity) { }

        public override string Title { get { return "Select the settings for the menu when not selected"; } }

        /// <summary>
        /// Binds the MenuFont, MenuFontColor and MenuFontSize fields of the entity passed to the
        /// constructor.
        /// </summary>
        protected override DalmeTia.KennelKeeper.Binding.BindableField<MultipleDogsPerPageTemplateWebSiteSettings.Font> Font { get { return Entity.MenuFont; } }
        protected override DalmeTia.KennelKeeper.Binding.BindableField<MultipleDogsPerPageTemplateWebSiteSettings.Color> FontColor { get { return Entity.MenuFontColor; } }
        protected override DalmeTia.KennelKeeper.Binding.BindableField<int> FontSize { get { return Entity.MenuFontSize; } }
        protected override Color DefaultColor { get { return Color.FromArgb(124, 138, 137); } }
        protected override Font CreateDefaultFont(Font baseFont) { return new Font("Helvetica", baseFont.Size, baseFont.Style); }


        public override System.Collections.Generic.List<Tip> Tips { get { return new System.Collections.Generic.List<Tip>(new Tip[] { new Tip("What do the non-selected menu settings control?", "<p>The non-selected menu settings control the color, size and font for the website menu items that are not selected. These settings affect all pages.</p>") }); } }
    }

    public sealed class MenuSelectedFontWizardStep : FontWizardStep {
        public MenuSelectedFontWizardStep(MultipleDogsPerPageTemplateWebSiteSettings entity) : base(entity) { }

        public override string Title { get { return "Select the settings for the menu when selected"; } }

        /// <summary>
        /// Binds the SelectedMenuLinkFont, SelectedMenuLinkFontColor and SelectedMenuLinkFontSize
        /// fields instead, leaving the non-selected menu fields to MenuFontWizardStep.
        /// </summary>
        protected override DalmeTia.KennelKeeper.Binding.BindableField<MultipleDogsPerPageTemplateWebSiteSettings.Font> Font { get { return Entity.SelectedMenuLinkFont; } }
        protected override DalmeTia.KennelKeeper.Binding.BindableField<MultipleDogsPerPageTemplateWebSiteSettings.Color> FontColor { get { return Entity.SelectedMenuLinkFontColor; } }
        protected override DalmeTia.KennelKeeper.Binding.BindableField<int> FontSize { get { return Entity.SelectedMenuLinkFontSize; } }
        /// <summary>
        /// Same grey default as the title and non-selected menu steps.
        /// </summary>
        protected override Color DefaultColor { get { return Color.FromArgb(124, 138, 137); } }
        protected override Font CreateDefaultFont(Font baseFont) { return new Font("Helvetica", baseFont.Size, baseFont.Style); }


        public override System.Collections.Generic.List<Tip> Tips { get { return new System.Collections.Generic.List<Tip>(new Tip[] { new Tip("What do the selected menu settings control?", "<p>The selected menu settings control the color, size and font for the website menu items that are selected. These settings affect all pages.</p>") }); } }
    }

}
