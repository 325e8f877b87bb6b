/*
 * Holds upload settings: the host type, FTP server, user name, password, passive mode, SSL and
 * root directory. Each is a field bound in the constructor to a named column with a default. The
 * property HostType is stored in the column "FtpHostType".
 */
namespace DalmeTia.KennelKeeper.DataModel
{
    public class UploadSettings : Entity<UploadSettings>
    {
        /// <summary>
        /// On load the stored value is turned back into this enum by its number, with the first
        /// member as 0 and FtpServer as 1. Reordering the members would change what existing rows
        /// mean.
        /// </summary>
        public enum UploadHostType
        {
            DalmeTiaFtpServer,
            FtpServer
        }

        private DatabaseBindableField<UploadHostType> _hostType;
        private DatabaseBindableField<string> _ftpServer;
        private DatabaseBindableField<string> _ftpUserName;
        private DatabaseBindableField<string> _ftpPassword;
        private DatabaseBindableField<bool> _ftpUsePassive;
        private DatabaseBindableField<bool> _ftpEnableSsl;
        private DatabaseBindableField<string> _ftpRootDirectory;

        public UploadSettings()
        {
            // Defaults to FtpServer, so a new record needs its server details filled in.
            _hostType = CreateDatabaseBindableField<UploadHostType>(UploadHostType.FtpServer, "FtpHostType");
            _ftpServer = CreateDatabaseBindableField<string>(string.Empty, "FtpServer");
            _ftpUserName = CreateDatabaseBindableField<string>(string.Empty, "FtpUserName");
            // The password starts as null rather than an empty string, and it is the only field
            // created with the extra true argument.
            _ftpPassword = CreateDatabaseBindableField<string>(null, "FtpPassword", true);
            // Passive mode starts on and SSL starts off.
            _ftpUsePassive = CreateDatabaseBindableField<bool>(true, "FtpUsePassive");
            _ftpEnableSsl = CreateDatabaseBindableField<bool>(false, "FtpEnableSsl");
            _ftpRootDirectory = CreateDatabaseBindableField<string>(string.Empty, "FtpRootDirectory");
        }

        public Binding.BindableField<UploadHostType> HostType
        {
            get
            {
                return _hostType;
            }
        }

        public Binding.BindableField<string> FtpServer
        {
            get
            {
                return _ftpServer;
            }
        }

        public Binding.BindableField<string> FtpUserName
        {
            get
            {
                return _ftpUserName;
            }
        }

        public Binding.BindableField<string> FtpPassword
        {
            get
            {
                return _ftpPassword;
            }
        }

        public Binding.BindableField<bool> FtpUsePassive
        {
            get
            {
                return _ftpUsePassive;
            }
        }

        public Binding.BindableField<bool> FtpEnableSsl
        {
            get
            {
                return _ftpEnableSsl;
            }
        }

        public Binding.BindableField<string> FtpRootDirectory
        {
            get
            {
                return _ftpRootDirectory;
            }
        }
    }
}
