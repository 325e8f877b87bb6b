/*
 * Lets the user name a Kennel Keeper data file, either by typing a path or by picking one in a
 * file dialog opened from the Browse button. The path lives in _file. Error derives a message from
 * it, and IsValid derives from Error, so each keystroke or dialog choice updates both the error
 * shown beside the text box and whether the step can proceed. SelectedFile exposes the path once
 * the step is done.
 */
using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.Binding.Controls;
using DalmeTia.KennelKeeper.DataModel;
using System;
using System.IO;
using System.Windows.Forms;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
  public sealed class OpenDataFileWizardStep : WizardStep
  {
    private BindableField<string> _file;
    private BindableField<string> _error;
    private CalculatedBindableField<bool> _isValid;

    public OpenDataFileWizardStep()
    {
      _file = new BindableField<string>(string.Empty);
    }

    public override string Title
    {
      get { return "Enter the file to be used"; }
    }

    /// <summary>
    /// Builds a new body and new bindings on each call, all sharing the same _file field, so the
    /// entered path survives if the body is rebuilt.
    /// </summary>
    public override WizardBody GetWizardBody()
    {
      DataFileWizardBody dataFileWizardBody = new DataFileWizardBody();
      BindableButtonSettings browseBindableButtonSettings = new BindableButtonSettings(new BindableField<string>("Browse..."));
      browseBindableButtonSettings.Click += browseBindableButtonSettings_Click;
      LabeledBindableTextBoxSettings fileLabeledBindableTextBoxSettings = new LabeledBindableTextBoxSettings(
        new BindableTextBoxSettings(_file),
        new BindableErrorProviderSettings(Error));

      dataFileWizardBody.BrowseBindableButton.Bind(browseBindableButtonSettings);
      dataFileWizardBody.FileLabeledBindableTextBox.Bind(fileLabeledBindableTextBoxSettings);

      return dataFileWizardBody;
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
          _error = new CalculatedBindableField<string>(
            () =>
            {
              // The checks run in order and the first failure wins: an empty path gives "Select a
              // file.", "notes.txt" gives the wrong-type message, a missing "dogs.kkp" gives the
              // not-exist message, and an existing .kkp file gives an empty string.
              return
                !string.IsNullOrEmpty(_file.Value)
                ? _file.Value.EndsWith(".kkp")
                  ? File.Exists(_file.Value)
                    ? string.Empty
                    : "This file does not exist."
                  : "This is not a Kennel Keeper data file."
                : "Select a file.";
            },
            _file);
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
          _isValid = new CalculatedBindableField<bool>(
            () => string.IsNullOrEmpty(Error.Value),
            Error);
        }

        return _isValid;
      }
    }

    private void browseBindableButtonSettings_Click(object sender, EventArgs e)
    {
      OpenFileDialog openFileDialog = new OpenFileDialog();
      openFileDialog.AddExtension = true;
      openFileDialog.CheckFileExists = true;
      openFileDialog.DefaultExt = "kkp";
      openFileDialog.Filter = "Kennel Keeper Files|*.kkp";
      openFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
      openFileDialog.Multiselect = false;
      openFileDialog.Title = "Select Kennel Keeper Data File";
      openFileDialog.ValidateNames = true;

      // Only an OK result replaces the path; cancelling leaves whatever was typed.
      if (ModalUtility.ShowDialog(openFileDialog) == DialogResult.OK)
      {
        _file.Value = openFileDialog.FileName;
      }
    }
  }
}
