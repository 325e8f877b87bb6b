/*
 * Edits the stored upload settings in one step and blocks completion while an FTP host type has no
 * server name.
 */
using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.DataModel;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
  public sealed class UploadSettingsWizard : EntityLeafWizard<UploadSettings>
  {
    private CalculatedBindableField<bool> _isValid;

    public UploadSettingsWizard()
      : base(DataStore.UploadSettings)
    {
    }

    public override IWizardStep GetFirstStep()
    {
      return new UploadSettingsWizardStep(Entity);
    }

    public override string OutlineText
    {
      get { return "Upload Settings"; }
    }

    public override BindableField<bool> IsValid
    {
      get
      {
        if (_isValid == null)
        {
          // True for any non-FTP host. For FTP it is true only when FtpServer is non-empty, so FTP
          // with "" is invalid. The value is recomputed when either field changes.
          _isValid = new CalculatedBindableField<bool>(
            () => Entity.HostType.Value != UploadSettings.UploadHostType.FtpServer || !string.IsNullOrEmpty(Entity.FtpServer.Value),
            Entity.HostType, Entity.FtpServer);
        }

        return _isValid;
      }
    }
  }
}
