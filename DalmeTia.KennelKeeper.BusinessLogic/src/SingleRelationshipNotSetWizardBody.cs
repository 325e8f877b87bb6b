namespace DalmeTia.KennelKeeper.BusinessLogic
{
    public partial class SingleRelationshipNotSetWizardBody : WizardBody
    {
        /// <summary>
        /// Shown while a single relationship (a dog's sire or dam, the front page picture) is
        /// empty: only a link, whose text and click the step binds.
        /// </summary>
        public SingleRelationshipNotSetWizardBody()
        {
            InitializeComponent();
        }
    }
}
