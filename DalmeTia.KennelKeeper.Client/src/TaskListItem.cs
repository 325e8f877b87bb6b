using System;

namespace DalmeTia.KennelKeeper.Client
{
    /// <summary>
    /// An entry of the home screen's task list. CanShow is asked before WizardType is read.
    /// </summary>
    public interface ITaskListItem
    {
        string Title { get; }
        Type WizardType { get; }
        bool CanShow();
    }

    public class TaskListItem : ITaskListItem
    {
        private string _title;
        private Type _wizardType;

        public TaskListItem(string title, Type wizardType)
        {
            _title = title;
            _wizardType = wizardType;
        }

        public string Title
        {
            get { return _title; }
        }

        public virtual Type WizardType
        {
            get { return _wizardType; }
        }

        public virtual bool CanShow()
        {
            return true;
        }
    }
}
