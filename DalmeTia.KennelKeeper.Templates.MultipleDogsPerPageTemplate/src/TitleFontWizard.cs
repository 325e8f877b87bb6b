/*
 * Provides the title-font leaf wizard. The abstract FontWizard only forwards the web-site settings
 * entity, and TitleFontWizard starts at a TitleFontWizardStep on that entity and appears as
 * "Title" in the outline.
 */
using DalmeTia.KennelKeeper.BusinessLogic;
using DalmeTia.KennelKeeper.DataModel;

namespace DalmeTia.KennelKeeper.Templates.MenuBasedCategorization {

    public abstract class FontWizard : EntityLeafWizard<MultipleDogsPerPageTemplateWebSiteSettings> {
        public FontWizard(MultipleDogsPerPageTemplateWebSiteSettings entity) : base(entity) { }
    }

    public sealed class TitleFontWizard : FontWizard {
        public TitleFontWizard(MultipleDogsPerPageTemplateWebSiteSettings entity) : base(entity) { }

        public override IWizardStep GetFirstStep() { return new TitleFontWizardStep(Entity); }

        public override string OutlineText { get { return "Title"; } }
    }

}
