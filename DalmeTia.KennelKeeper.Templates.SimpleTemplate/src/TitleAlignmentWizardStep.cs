/*
 * Alignment step for the site title: it binds to the entity's TitleAlignment field and offers one
 * help tip, built as a new list on each get.
 */
using System.Collections.Generic;
using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.BusinessLogic;
using DalmeTia.KennelKeeper.DataModel;

namespace DalmeTia.KennelKeeper.Templates.SimpleTemplate
{
    public sealed class TitleAlignmentWizardStep : AlignmentWizardStep
    {
        public TitleAlignmentWizardStep(SimpleTemplateWebSiteSettings entity) : base(entity)
        {
        }

        public override string Title
        {
            get { return "Select the alignment for title"; }
        }

        /// <summary>
        /// The property name matches its type, Alignment from DataModel; the getter reads Entity on
        /// each access, so the step follows the settings object it was built with.
        /// </summary>
        protected override BindableField<Alignment> Alignment
        {
            get
            {
                return Entity.TitleAlignment;
            }
        }

        public override List<Tip> Tips
        {
            get
            {
                List<Tip> tips = new List<Tip>();
                tips.Add(new Tip("What does the title alignment setting control?", "<p>The title alignment setting controls left, center or right justification of the title. This is applied to all pages.</p>"));

                return tips;
            }
        }
    }
}
