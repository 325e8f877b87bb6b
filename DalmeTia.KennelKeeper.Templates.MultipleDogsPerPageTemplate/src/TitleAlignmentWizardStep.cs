/*
 * Points the shared alignment step at the TitleAlignment field of the settings entity and gives
 * the step its title and one help tip. Per that tip, the chosen alignment applies to the title on
 * all pages.
 */
using DalmeTia.KennelKeeper.BusinessLogic;
using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.DataModel;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Resources;

namespace DalmeTia.KennelKeeper.Templates.MenuBasedCategorization
{
    public sealed class TitleAlignmentWizardStep : AlignmentWizardStep
    {
		public TitleAlignmentWizardStep (MultipleDogsPerPageTemplateWebSiteSettings entity) : base(entity)
        {
		}

		public override string Title
        {
			get
            {
				return "Select the alignment for title";
			}
		}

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
				// Built anew on every read, so changes a caller makes do not affect later reads.
				return new List<Tip>
                (
					new Tip[]
					{
						new Tip ("What does the title alignment setting control?",
						"<p>The title alignment setting controls left, center or right justification of the title. This is applied to all pages.</p>")
					}
				);
			}
		}
    }
}
