/*
 * Provides the title-alignment leaf wizard for the template's web-site settings. The abstract base
 * only passes the settings entity up, and the sealed subclass starts at a TitleAlignmentWizardStep
 * built on that same entity and shows as "Title" in the outline.
 */
using DalmeTia.KennelKeeper.BusinessLogic;
using DalmeTia.KennelKeeper.DataModel;

namespace DalmeTia.KennelKeeper.Templates.MenuBasedCategorization {

    public abstract class AlignmentWizard : EntityLeafWizard<MultipleDogsPerPageTemplateWebSiteSettings> {
        public AlignmentWizard(MultipleDogsPerPageTemplateWebSiteSettings entity) : base(entity) { }
    }

    public sealed class TitleAlignmentWizard : AlignmentWizard {
        public TitleAlignmentWizard(MultipleDogsPerPageTemplateWebSiteSettings entity) : base(entity) { }

        public override IWizardStep GetFirstStep() { return new TitleAlignmentWizardStep(Entity); }

        public override string OutlineText { get { return "Title"; } }
    }

}
