using System;
using System.Drawing;
using System.IO;
using System.Text.RegularExpressions;
using System.Web;
using System.Windows.Forms;
using DalmeTia.KennelKeeper.BusinessLogic;

namespace DalmeTia.KennelKeeper.Client
{
    /// <summary>
    /// The main window: the MainBody on the left, the website preview on the right. It shows the
    /// home screen while no wizard is open and the wizard screen while one is, with a new screen
    /// manager on each switch.
    /// </summary>
    public class Main : Form
    {
        private const string InstallKeyFileName = "InstallKey.txt";
        private MainBody _mainBody;
        private EnhancedSplitContainer _splitContainer;

        public Main(PreviewControl previewControl)
        {
            Text = "Kennel Keeper";
            ClientSize = new Size(1890, 760);

            _mainBody = new MainBody();
            _mainBody.Dock = DockStyle.Fill;

            _splitContainer = new EnhancedSplitContainer();
            _splitContainer.Dock = DockStyle.Fill;
            _splitContainer.Panel1.Controls.Add(_mainBody);
            previewControl.Dock = DockStyle.Fill;
            _splitContainer.Panel2.Controls.Add(previewControl);
            Controls.Add(_splitContainer);
            // MainBody's two 200 px columns leave the wizard's center the 960 px its step bodies are laid out for.
            _splitContainer.SplitterDistance = 1360;
        }

        /// <summary>
        /// A random key made once per user account and kept beside the user's data; it identifies
        /// the installation on the purchase page.
        /// </summary>
        public static string GetInstallKey()
        {
            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), Path.Combine("DalmeTia", "KennelKeeper"));
            string file = Path.Combine(folder, InstallKeyFileName);
            if (!File.Exists(file))
            {
                Directory.CreateDirectory(folder);
                File.WriteAllText(file, Guid.NewGuid().ToString("N"));
            }
            return File.ReadAllText(file).Trim();
        }

        /// <summary>
        /// Runs after StartApplication, which may already have opened a wizard.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            ApplicationController.WizardController.ShowMessage += WizardController_ShowMessage;
            ApplicationController.ShowTip += ApplicationController_ShowTip;

            if (ApplicationController.WizardController.Wizards.Count > 0)
            {
                ShowWizardScreen(null);
            }
            else
            {
                ShowHomeScreen();
            }
        }

        private void ClearPanels()
        {
            UIUtilities.DisposeAndClearControls(_mainBody.UpperLeftPanel.Controls);
            UIUtilities.DisposeAndClearControls(_mainBody.LowerLeftPanel.Controls);
            UIUtilities.DisposeAndClearControls(_mainBody.CenterPanel.Controls);
            UIUtilities.DisposeAndClearControls(_mainBody.RightPanel.Controls);
        }

        private void ShowHomeScreen()
        {
            ClearPanels();
            AcceptButton = null;
            CancelButton = null;

            MainScreenManager mainScreenManager = new MainScreenManager(_mainBody);
            mainScreenManager.ShowWizard += MainScreenManager_ShowWizard;
            mainScreenManager.Show();
        }

        /// <summary>
        /// With constructWizard null the wizard already open is shown.
        /// </summary>
        private void ShowWizardScreen(ConstructWizard constructWizard)
        {
            ClearPanels();

            WizardScreenManager wizardScreenManager = new WizardScreenManager(_mainBody);
            if (constructWizard == null)
            {
                // The constructor has built the screen and announced its buttons before anyone
                // could listen, so they are taken from the screen.
                foreach (Control control in _mainBody.CenterPanel.Controls)
                {
                    WizardUI wizardUI = control as WizardUI;
                    if (wizardUI != null)
                    {
                        AcceptButton = wizardUI.AcceptButton;
                        CancelButton = wizardUI.CancelButton;
                    }
                }
            }
            wizardScreenManager.RegisterDefaultButtons += WizardScreenManager_RegisterDefaultButtons;
            wizardScreenManager.Completed += WizardScreenManager_Completed;

            if (constructWizard != null)
            {
                wizardScreenManager.ShowWizard(constructWizard);
            }
        }

        /// <summary>
        /// The link or button that asks for the switch belongs to the screen being replaced, so
        /// the switch waits until its click has been handled.
        /// </summary>
        private void MainScreenManager_ShowWizard(object sender, ShowWizardEventArgs e)
        {
            BeginInvoke(new MethodInvoker(delegate() { ShowWizardScreen(e.ConstructWizard); }));
        }

        private void WizardScreenManager_RegisterDefaultButtons(object sender, RegisterDefaultButtonsEventArgs e)
        {
            AcceptButton = e.AcceptButton;
            CancelButton = e.CancelButton;
        }

        private void WizardScreenManager_Completed(object sender, EventArgs e)
        {
            BeginInvoke(new MethodInvoker(ShowHomeScreen));
        }

        private void WizardController_ShowMessage(object sender, ShowMessageEventArgs e)
        {
            e.Show(this);
        }

        private void ApplicationController_ShowTip(object sender, ShowTipEventArgs e)
        {
            // Tip texts may hold HTML paragraphs; they are shown as plain text.
            string text = Regex.Replace(e.Tip.Text, "</?[a-zA-Z][^>]*>", Environment.NewLine);
            MessageBox.Show(this, HttpUtility.HtmlDecode(text).Trim(), e.Tip.Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && ApplicationController.WizardController != null)
            {
                ApplicationController.WizardController.ShowMessage -= WizardController_ShowMessage;
                ApplicationController.ShowTip -= ApplicationController_ShowTip;
            }
            base.Dispose(disposing);
        }
    }
}
