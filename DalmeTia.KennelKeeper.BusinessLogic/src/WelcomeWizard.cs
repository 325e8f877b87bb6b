namespace DalmeTia.KennelKeeper.BusinessLogic {
	public sealed class WelcomeWizard : LeafWizard {
		/// <summary>
		/// Creates a new welcome wizard.
		/// </summary>
		public WelcomeWizard() {
		}
		public override IWizardStep GetFirstStep() {
			// The welcome wizard has a single step; it inherits HasNextStep false and NextClicked
			// returning WizardCompleted.
			return new WelcomeWizardStep();
		}
		public override string OutlineText {
			get { return "Welcome"; }
		}
	}
}
