/*
 * Builds the wizard page where the user picks an alignment from a combo box filled with the
 * Alignment enum values. The base step builds that page and its tips, while each concrete step
 * supplies the title and the entity field the combo box is bound to. The menu step binds it to the
 * entity's menu alignment and repeats the same tip text.
 */
using DalmeTia.KennelKeeper.BusinessLogic;
using DalmeTia.KennelKeeper.DataModel;
using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.Binding.Controls;

namespace DalmeTia.KennelKeeper.Templates.SimpleTemplate
{
	public abstract class AlignmentWizardStep : EntityWizardStep<SimpleTemplateWebSiteSettings>
	{

		/// <summary>
		/// Each subclass returns the entity field to edit; GetWizardBody reads it while binding, so
		/// the combo box is tied to whichever field the subclass picks.
		/// </summary>
		protected abstract BindableField<Alignment> Alignment { get; }

		public AlignmentWizardStep(SimpleTemplateWebSiteSettings entity)
			: base(entity)
		{
		}

		public override WizardBody GetWizardBody()
		{

			// A fresh body is built and bound on every call, so repeated calls never share
			// controls.
			AlignmentWizardBody body = new AlignmentWizardBody();

			body.AlignmentLabeledBindableComboBox.Bind(new LabeledBindableComboBoxSettings(
				new BindableComboBoxSettings(new EnumComboBoxList<Alignment>(false),
					Alignment)));

			return body;
		}

		public override System.Collections.Generic.List<Tip> Tips
		{
			get
			{
				return new System.Collections.Generic.List<Tip>(new Tip[]{
				new Tip("What does the menu alignment setting control?",
				@"<p>The menu alignment setting controls the left, center or right justification of the menu. This is applied to all pages.</p>")});
			}
		}
	}

	public sealed class MenuAlignmentWizardStep : AlignmentWizardStep
	{
		public MenuAlignmentWizardStep(SimpleTemplateWebSiteSettings entity)
			: base(entity)
		{
		}

		public override string Title
		{
			get
			{
				return "Select the alignment for the menu";
			}
		}

		protected override BindableField<Alignment> Alignment
		{
			get
			{
				return Entity.MenuAlignment;
			}
		}

		public override System.Collections.Generic.List<Tip> Tips
		{
			get
			{
				return new System.Collections.Generic.List<Tip>(new Tip[]{
				new Tip("What does the menu alignment setting control?",
				@"<p>The menu alignment setting controls the left, center or right justification of the menu. This is applied to all pages.</p>")});
			}
		}
	}
}
