/*
 * Top-level startup flow that adds welcome, kennel information and template choice as child
 * wizards in that order and does not allow cancelling.
 */
namespace DalmeTia.KennelKeeper.BusinessLogic
{
	public sealed class StartupWizard : ParentWizard
	{
		public StartupWizard()
		{
			this.Children.Add(new WelcomeWizard());
			this.Children.Add(new EditKennelInformationWizard());
			this.Children.Add(new ChooseTemplateWizard());
		}

		public override string OutlineText
		{
			get { return "Startup"; }
		}

		public override bool AllowCancel
		{
			get { return false; }
		}
	}
}
