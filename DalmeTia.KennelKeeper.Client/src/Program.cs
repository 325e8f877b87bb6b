using System;
using System.Windows.Forms;
using DalmeTia.KennelKeeper.BusinessLogic;

namespace DalmeTia.KennelKeeper.Client
{
    static class Program
    {
        /// <summary>
        /// The crash handler comes first and the licence before anything reads it; the preview and
        /// the main form exist before StartApplication, and the main form builds its screen when
        /// it loads.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            UnhandledExceptionHandler.Register();

            ApplicationController.LoadLicense();
            WizardTrafficAdvisor trafficAdvisor = new WizardTrafficAdvisor();
            PreviewControl previewControl = new PreviewControl();
            Main mainForm = new Main(previewControl);
            trafficAdvisor.RegisterClickEventsFromPreview();
            ApplicationController.StartApplication(trafficAdvisor);

            Application.Run(mainForm);
        }
    }
}
