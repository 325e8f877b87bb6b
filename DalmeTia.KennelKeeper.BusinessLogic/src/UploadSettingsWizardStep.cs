/*
 * Edits an UploadSettings entity as a wizard step. GetWizardBody builds the body and binds each
 * control to a field of the entity. Calculated fields supply error text and the group box state;
 * each is given the source fields it depends on. Tips supplies two help entries, on passive FTP
 * and on SSL.
 */
using System;
using System.Collections.Generic;

using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.Binding.Controls;
using DalmeTia.KennelKeeper.DataModel;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
    public sealed class UploadSettingsWizardStep : EntityWizardStep<UploadSettings>
    {
        public UploadSettingsWizardStep(UploadSettings uploadSettings)
            : base(uploadSettings)
        {
        }

        public override string Title
        {
            get { return "Configure the upload settings"; }
        }

        public override WizardBody GetWizardBody()
        {
            UploadSettingsWizardBody body = new UploadSettingsWizardBody();

            // Lists the host type enum names unchanged, because the formatter returns each name as
            // given.
            body.HostTypeLabeledBindableComboBox.Bind
            (
                new LabeledBindableComboBoxSettings
                (
                    new BindableComboBoxSettings
                    (
                        new EnumComboBoxList<UploadSettings.UploadHostType>
                        (
                            false,
                            new FormatEnumName(delegate(string name) { return name; })
                        ),
                        Entity.HostType
                    ),
                    new BindableErrorProviderSettings
                    (
                        new CalculatedBindableField<string
                        >(
                            delegate
                            {
                                // The hosted option is flagged when no license is loaded or the
                                // license lacks UseHosting. An empty string means no error. The
                                // check reads ApplicationController.License, so it relies on
                                // LoadLicense having run.
                                if (Entity.HostType.Value == UploadSettings.UploadHostType.DalmeTiaFtpServer)
                                {
                                    if ((ApplicationController.License == null) || (!ApplicationController.License.UseHosting))
                                    {
                                        return "A license file with the DalmeTia hosting information must be provided to use DalmeTia hosting.";
                                    }
                                }
                                return String.Empty;
                            },
                            Entity.HostType
                        )
                    )
                )
            );

            // The FTP settings group is enabled only when FtpServer is the chosen host type.
            body.SettingsBindableGroupBox.Bind
            (
                new BindableGroupBoxSettings
                (
                    new CalculatedBindableField<bool>
                    (
                        delegate
                        {
                            return Entity.HostType.Value == UploadSettings.UploadHostType.FtpServer;
                        },
                        Entity.HostType
                    )
                )
            );

            body.FtpServerLabeledBindableTextBox.Bind
            (
                new LabeledBindableTextBoxSettings
                (
                    Entity.FtpServer,
                    new CalculatedBindableField<string>
                    (
                        delegate
                        {
                            // A blank server (as StringUtility.StringIsBlank judges it) is an
                            // error only for the FtpServer type. Both fields are listed, so
                            // changing either one recomputes the message.
                            return (Entity.HostType.Value == UploadSettings.UploadHostType.FtpServer && StringUtility.StringIsBlank(Entity.FtpServer.Value)) ? "FTP Server cannot be blank." : String.Empty ;
                        },
                        Entity.HostType,
                        Entity.FtpServer
                    )
                )
            );

            // User name, password, passive mode, SSL and root directory are bound directly, with
            // no error text.
            body.FtpUserNameLabeledBindableTextBox.Bind
            (
                new LabeledBindableTextBoxSettings
                (
                    Entity.FtpUserName
                )
            );

            body.FtpPasswordLabeledBindableTextBox.Bind
            (
                new LabeledBindableTextBoxSettings
                (
                    Entity.FtpPassword
                )
            );

            body.FtpUsePassiveBindableCheckBox.Bind
            (
                new BindableCheckBoxSettings
                (
                    Entity.FtpUsePassive
                )
            );

            body.FtpEnableSslBindableCheckBox.Bind
            (
                new BindableCheckBoxSettings
                (
                    Entity.FtpEnableSsl
                )
            );

            body.FtpRootDirectoryLabeledBindableTextBox.Bind
            (
                new LabeledBindableTextBoxSettings
                (
                    Entity.FtpRootDirectory
                )
            );

            return body;
        }

        public override List<Tip> Tips
        {
            get
            {
                // A new list is built on every read, so a caller can change it without affecting
                // later reads.
                Tip[] tips = new Tip[2];

                tips[0] = new Tip("What is passive FTP mode?", "Passive FTP mode means that your computer will connect to the FTP server when sending or receiving data. The alternative is active FTP mode, in which the FTP server will connect to your computer. In general, passive mode is preferred for most situations. If you encounter problems with passive mode, you can try active mode, however if you computer is behind a firewall or network address transation (NAT) router, you may need to configure those devices to allow the connection from the server. Alternatively, if your FTP server supports it, you could try enabling SSL security which operates differently.");
                tips[1] = new Tip("What is SSL?", "SSL stands for secure socket layer. It encrypts all communication between your computer and the FTP server, protecting your data including your password. If your FTP server supports this, it is recommended that you enable it.");

                return new List<Tip>(tips);
            }
        }
    }
}
