using System.Collections.Generic;
using DalmeTia.KennelKeeper.BusinessLogic;
using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.Binding.Controls;
using DalmeTia.KennelKeeper.DataModel;

namespace DalmeTia.KennelKeeper.Templates.MenuBasedCategorizationTemplate
{
	/// <summary>
	/// Base step for an alignment setting. Subclasses supply only the bound alignment field.
	/// </summary>
	public abstract class AlignmentWizardStep : EntityWizardStep<MenuBasedCategorizationWebSiteSettings>
	{
		protected abstract BindableField<Alignment> Alignment { get; }

		public AlignmentWizardStep(MenuBasedCategorizationWebSiteSettings entity) : base(entity) { }

		/// <summary>
		/// Each call builds a new body whose combo box lists the Alignment values.
		/// </summary>
		public override WizardBody GetWizardBody()
		{
			AlignmentWizardBody wizardBody = new AlignmentWizardBody();
			wizardBody.AlignmentLabeledBindableComboBox.Bind(new LabeledBindableComboBoxSettings(
				new BindableComboBoxSettings(new EnumComboBoxList<Alignment>(false), Alignment)));
			return wizardBody;
		}

		public override List<Tip> Tips
		{
			get
			{
				return new List<Tip>
				{
					new Tip(
						"What does the menu alignment setting control?",
						"<p>The menu alignment setting controls the menu location on the webpage. This affects all pages.</p>")
				};
			}
		}
	}
}
