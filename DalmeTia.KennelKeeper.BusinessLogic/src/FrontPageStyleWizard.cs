namespace DalmeTia.KennelKeeper.BusinessLogic
{
    /// <summary>
    /// Single-step wizard that selects the front page style of the website.
    /// </summary>
    public sealed class FrontPageStyleWizard : LeafWizard
    {
        public override IWizardStep GetFirstStep()
        {
            return new FrontPageStyleWizardStep();
        }

        public override string OutlineText
        {
            get { return "Style"; }
        }
    }
}
