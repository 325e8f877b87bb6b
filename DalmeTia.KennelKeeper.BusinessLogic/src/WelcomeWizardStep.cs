/*
 * Shows the Kennel Keeper welcome page as a wizard step, building a new welcome body on every
 * request.
 */
namespace DalmeTia.KennelKeeper.BusinessLogic
{
	public sealed class WelcomeWizardStep : WizardStep
	{
		public WelcomeWizardStep()
		{
		}

		public override string Title
		{
			get
			{
				return "Welcome to Kennel Keeper";
			}
		}

		public override DalmeTia.KennelKeeper.BusinessLogic.WizardBody GetWizardBody()
		{
			return new WelcomeWizardBody();
		}
	}
}
