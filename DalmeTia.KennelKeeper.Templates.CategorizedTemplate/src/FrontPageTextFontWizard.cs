/*
 * Wraps the front page text font settings as a FontWizard entry labelled "Front Page Text" in the
 * outline.
 */
#region Using


using DalmeTia.KennelKeeper.BusinessLogic;
using DalmeTia.KennelKeeper.DataModel;
#endregion

namespace DalmeTia.KennelKeeper.Templates.CategorizedTemplate
{
    public sealed class FrontPageTextFontWizard : FontWizard
    {
        #region CTors

        public FrontPageTextFontWizard(CategorizedTemplateWebSiteSettings entity)
            : 
            base(entity)
        {
        }

        #endregion

        #region IWizard Members

        /// <summary>
        /// Each call builds a new FrontPageTextFontWizardStep over the same entity this wizard
        /// received.
        /// </summary>
        public override IWizardStep GetFirstStep()
        {
            return new FrontPageTextFontWizardStep(Entity);
        }

        public override string OutlineText
        {
            get { return "Front Page Text"; }
        }
        #endregion
    }
}
