using DalmeTia.KennelKeeper.DataModel;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
    /// <summary>
    /// Opened from an entry of the To Do list: confirms and takes the entity off the list.
    /// </summary>
    public sealed class ToDoWizard : LeafWizard
    {
        private IEntity _entity;

        public ToDoWizard(IEntity entity)
        {
            _entity = entity;
        }

        public override IWizardStep GetFirstStep()
        {
            return new ToDoConfirmDeletionWizardStep();
        }

        public override string OutlineText
        {
            get { return "To Do"; }
        }

        /// <summary>
        /// Clears the time stamp and the note together, as unticking the To Do box does.
        /// </summary>
        public override FinishClickedResult FinishClicked()
        {
            _entity.ToDoTimeStamp.Value = null;
            _entity.ToDoNote.Value = string.Empty;
            return FinishClickedResult.WizardCompleted;
        }
    }
}
