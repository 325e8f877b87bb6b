/*
 * Binds the shared alignment step to the menu alignment field of the settings entity. It also
 * gives the step its title and one tip.
 */
using System.Collections.Generic;
using DalmeTia.KennelKeeper.BusinessLogic;
using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.DataModel;

namespace DalmeTia.KennelKeeper.Templates.MenuBasedCategorizationTemplate
{
	/// <summary>
	/// Binds the shared alignment step to the menu alignment field of the settings entity.
	/// </summary>
	public sealed class MenuAlignmentWizardStep : AlignmentWizardStep
	{
		public MenuAlignmentWizardStep(MenuBasedCategorizationWebSiteSettings entity) : base(entity)
		{
		}

		public override string Title
		{
			get { return "Select the alignment for the menu"; }
		}

		/// <summary>
		/// Returns the entity's MenuAlignment field itself, so the alignment picked here is the one
		/// stored in the settings.
		/// </summary>
		protected override BindableField<Alignment> Alignment
		{
			get { return Entity.MenuAlignment; }
		}

		public override List<Tip> Tips
		{
			get
			{
				return new List<Tip>
				{
					new Tip(
						"What does the menu alignment setting control?",
						"<p>The menu alignment setting controls left, center or right justification of the menu. This is applied to all pages.</p>")
				};
			}
		}
	}
}
