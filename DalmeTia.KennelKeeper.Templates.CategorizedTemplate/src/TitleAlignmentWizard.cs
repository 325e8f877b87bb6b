/*
 * Wraps the title alignment setting as an AlignmentWizard entry labelled "Title" in the outline.
 */
#region Using


using DalmeTia.KennelKeeper.BusinessLogic;
using DalmeTia.KennelKeeper.DataModel;
#endregion

namespace DalmeTia.KennelKeeper.Templates.CategorizedTemplate
{
    public sealed class TitleAlignmentWizard : AlignmentWizard
    {
        #region CTors

        public TitleAlignmentWizard(CategorizedTemplateWebSiteSettings entity)
            :
            base(entity)
        {
        }

        #endregion

        #region IWizard Members

        /// <summary>
        /// Each call creates a new TitleAlignmentWizardStep over the same entity this wizard was
        /// built with.
        /// </summary>
        public override IWizardStep GetFirstStep()
        {
            return new TitleAlignmentWizardStep(Entity);
        }

        public override string OutlineText
        {
            get { return "Title"; }
        }
        #endregion
    }
}
