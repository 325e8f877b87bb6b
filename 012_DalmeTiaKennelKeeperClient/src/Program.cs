using System;
using System.Windows.Forms;
using DalmeTia.KennelKeeper.BusinessLogic;

namespace DalmeTia.KennelKeeper.Client
{
    static class Program
    {
        /// <summary>
        /// The crash handler comes first and the licence before anything reads it; the main form
        /// exists before StartApplication and builds its screen when it loads.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            UnhandledExceptionHandler.Register();

            ApplicationController.LoadLicense();
            WizardTrafficAdvisor trafficAdvisor = new WizardTrafficAdvisor();
            Main mainForm = new Main();
            ApplicationController.StartApplication(trafficAdvisor);

            Application.Run(mainForm);
        }
    }
}
