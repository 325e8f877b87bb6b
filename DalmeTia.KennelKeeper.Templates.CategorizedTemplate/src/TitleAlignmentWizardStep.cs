/*
 * Describes the wizard step that sets title alignment, built on AlignmentWizardStep. The
 * constructor passes the settings entity up, and the single Alignment override points the base
 * class at the entity's TitleAlignment field. The title and tip are fixed text.
 */
#region Using

using System.Collections.Generic;

using DalmeTia.KennelKeeper.BusinessLogic;
using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.DataModel;
#endregion

namespace DalmeTia.KennelKeeper.Templates.CategorizedTemplate
{
    public sealed class TitleAlignmentWizardStep : AlignmentWizardStep
    {
        #region CTors

        public TitleAlignmentWizardStep(CategorizedTemplateWebSiteSettings entity)
            :
            base(entity)
        {
        }

        #endregion

        #region IWizardStep Members

        public override string Title
        {
            get { return "Select the alignment for title"; }
        }

        #endregion

        #region AlignmentWizardStep Members

        /// <summary>
        /// This is the only binding this step supplies. The tip says the chosen alignment applies
        /// to the title on all pages.
        /// </summary>
        protected override BindableField<Alignment> Alignment
        {
            get { return Entity.TitleAlignment; }
        }
        #endregion

        #region ITippable Members

        /// <summary>
        /// Returns a newly built one-tip list on each read.
        /// </summary>
        public override List<Tip> Tips
        {
            get
            {
                return new List<Tip>()
                {
                    new Tip(
                        "What does the title alignment setting control?",
                        "<p>The title alignment setting controls left, center or right justification of " +
                        "the title. This is applied to all pages.</p>"
                )
                };
            }
        }

        #endregion
    }
}
