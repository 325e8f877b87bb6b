using System;
using System.Threading;
using System.Windows.Forms;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
    /// <summary>
    /// Modal screen shown while a cancelled background thread is still winding down; it closes
    /// itself once the thread has ended.
    /// </summary>
    public partial class CancellingScreen : Form
    {
        private Thread _thread;

        private CancellingScreen(Thread thread)
        {
            _thread = thread;
            InitializeComponent();
        }

        /// <summary>
        /// Shows the screen until the given thread has ended.
        /// </summary>
        public static void ShowDialog(Thread thread)
        {
            using (CancellingScreen screen = new CancellingScreen(thread))
            {
                screen.ShowDialog();
            }
        }

        private void _timer_Tick(object sender, EventArgs e)
        {
            if (!_thread.IsAlive)
            {
                _timer.Stop();
                Close();
            }
        }
    }
}
