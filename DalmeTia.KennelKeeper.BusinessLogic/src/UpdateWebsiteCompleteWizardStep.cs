namespace DalmeTia.KennelKeeper.BusinessLogic
{
    /// <summary>
    /// Last step of the website update, shown once the upload has been committed.
    /// </summary>
    public class UpdateWebsiteCompleteWizardStep : WizardStep
    {
        public override string Title
        {
            get { return "Website updated"; }
        }

        public override WizardBody GetWizardBody()
        {
            return new UpdateWebsiteCompleteWizardBody();
        }
    }
}
