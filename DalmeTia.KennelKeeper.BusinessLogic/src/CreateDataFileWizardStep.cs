/*
 * Asks for the path of a new data file, defaulting to data.kkp in the user's personal folder. The
 * path lives in one bindable field that both the text box and the Browse dialog write to. An error
 * message is derived from the path and validity from the error, each built lazily on first use.
 * GetWizardBody binds a fresh body to these fields, and SelectedFile reads the final path.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.Binding.Controls;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
    public sealed class CreateDataFileWizardStep : WizardStep
    {
        private BindableField<string> _file;
        private BindableField<string> _error;
        private CalculatedBindableField<bool> _isValid;

        public CreateDataFileWizardStep()
        {
            _file = new BindableField<string>(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\data.kkp");
        }

        public override string Title
        {
            get { return "Enter the file to be created"; }
        }

        public override WizardBody GetWizardBody()
        {
            // A new body and new button settings are made on each call, so the Click handler is
            // attached only to that call's settings.
            DataFileWizardBody dfwb = new DataFileWizardBody();
            BindableButtonSettings bbs = new BindableButtonSettings(new BindableField<string>("Browse..."));
            bbs.Click += new EventHandler(browseBindableButtonSettings_Click);
            LabeledBindableTextBoxSettings lbts = new LabeledBindableTextBoxSettings(new BindableTextBoxSettings(_file), new BindableErrorProviderSettings(Error));
            dfwb.BrowseBindableButton.Bind(bbs);
            dfwb.FileLabeledBindableTextBox.Bind(lbts);
            return dfwb;
        }

        public string SelectedFile
        {
            get { return _file.Value; }
        }

        private BindableField<string> Error
        {
            get 
            {
                if (_error == null)
                {
                    // Checks run in order and the first failing one wins: empty path, wrong
                    // extension, existing file; an empty string means no error. The extension
                    // check is case-sensitive, so 'data.KKP' gets the extension message.
                    _error = new CalculatedBindableField<string>(delegate()
                    {
                        return string.IsNullOrEmpty(_file.Value) ? "Enter a file." 
                            : !_file.Value.EndsWith(".kkp") ? "File must end with '.kkp'." 
                            : File.Exists(_file.Value) ? "This file already exists." : string.Empty;
                    }, _file);
                }
                return _error; 
            }
        }

        public override BindableField<bool> IsValid
        {
            get
            {
                if (_isValid == null)
                {
                    // Valid exactly when the error text is empty, so validity follows the same
                    // three checks.
                    _isValid = new CalculatedBindableField<bool>(delegate()
                    {
                        return string.IsNullOrEmpty(Error.Value);
                    }, Error);
                }
                return _isValid;
            }
        }

        private void browseBindableButtonSettings_Click(object sender, EventArgs e)
        {
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.AddExtension = true;
            sfd.DefaultExt = "kkp";
            sfd.Filter = "Kennel Keeper Files|*.kkp";
            sfd.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            // Overwrite prompting is off because an existing file is already rejected by the error
            // check rather than overwritten.
            sfd.OverwritePrompt = false;
            sfd.Title = "Create Kennel Keeper Data File";
            sfd.ValidateNames = true;
            DialogResult dr = ModalUtility.ShowDialog(sfd);
            // Cancelling leaves the current path unchanged; only OK writes the chosen name into
            // the bound field that the error is calculated from.
            if (dr == DialogResult.OK)
            {
                _file.Value = sfd.FileName;
            }
        }

        public override List<Tip> Tips
        {
            get
            {
                return new List<Tip>(new Tip[] {
                    new Tip("Where should I put the data file?", @"You should put the data file in the same place that you keep all of your other personal files. This file should be backed up along with all of your other files on a regular basis, so keeping it together with those files will make that easier."),
                    new Tip("Does it matter what I call the file?", @"You can call the file anything you like, subject to the file naming limitations of Windows (no \ / : * ? "" < > | ), however it should end with '.kkp'.")
                });
            }
        }
    }
}
