using System;
using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.DataModel;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
    /// <summary>
    /// Shown at start-up when no data file could be loaded: creates or opens one, loads it and
    /// makes it the default data file. A kennel without a name goes on to the startup wizard.
    /// </summary>
    public sealed class DataFileWizard : LeafWizard
    {
        private BindableField<bool> _isValid;

        public override IWizardStep GetFirstStep()
        {
            return new CreateOrOpenDataFileWizardStep();
        }

        public override string OutlineText
        {
            get { return "Data File"; }
        }

        /// <summary>
        /// No data is loaded yet, so there is nothing to roll back.
        /// </summary>
        public override bool AllowCancel
        {
            get { return false; }
        }

        public override bool HasNextStep
        {
            get { return true; }
        }

        public override NextClickedResult NextClicked()
        {
            if (ActiveStep is CreateOrOpenDataFileWizardStep)
            {
                return NextClickedResult.NextStep;
            }

            CreateDataFileWizardStep createDataFileWizardStep = ActiveStep as CreateDataFileWizardStep;
            string file = createDataFileWizardStep != null
                ? createDataFileWizardStep.SelectedFile
                : ((OpenDataFileWizardStep)ActiveStep).SelectedFile;

            // LoadDataFile has already told the user why the file could not be used.
            if (!ApplicationController.LoadDataFile(file))
            {
                return NextClickedResult.GoToFirstStep;
            }

            Properties.Settings.Default.DefaultDataFile = file;
            Properties.Settings.Default.Save();

            if (String.IsNullOrEmpty(DataStore.KennelInformation.KennelName.Value))
            {
                // The startup wizard edits data, so it gets the version ShowWizard would have
                // begun for it.
                DataController.EntityController.BeginNewVersion();
                return NextClickedResult.ReplacementWizard;
            }

            return NextClickedResult.WizardCompleted;
        }

        public override IWizardStep GetNextStep()
        {
            CreateOrOpenDataFileWizardStep createOrOpenDataFileWizardStep = (CreateOrOpenDataFileWizardStep)ActiveStep;
            if (createOrOpenDataFileWizardStep.SelectedOption == createOrOpenDataFileWizardStep.CreateDataFileOption)
            {
                return new CreateDataFileWizardStep();
            }
            else if (createOrOpenDataFileWizardStep.SelectedOption == createOrOpenDataFileWizardStep.OpenDataFileOption)
            {
                return new OpenDataFileWizardStep();
            }

            throw new InvalidOperationException("Unexpected option");
        }

        public override Wizard GetReplacementWizard()
        {
            return new StartupWizard();
        }

        /// <summary>
        /// Finish is never offered; the file is loaded on Next.
        /// </summary>
        public override BindableField<bool> IsValid
        {
            get
            {
                if (_isValid == null)
                {
                    _isValid = new BindableField<bool>(false);
                }
                return _isValid;
            }
        }
    }
}
