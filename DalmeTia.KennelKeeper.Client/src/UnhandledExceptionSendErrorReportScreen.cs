/*
 * Runs a piece of work on a background thread behind a small modal "Sending" window that has no
 * control box, so the user cannot close it. The static ShowDialog builds the form, and its OnShown
 * starts the thread. DoWork stores any exception in _workException and then posts Close back to
 * the UI thread, which ends the modal loop. ShowDialog then rethrows the stored exception on the
 * caller's thread, and the using block disposes the form either way.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace DalmeTia.KennelKeeper.Client
{
    /// <summary>
    /// Shows "Sending..." while the given work runs on another thread; ShowDialog returns when the
    /// work has finished and throws the exception the work threw, if any.
    /// </summary>
    public class UnhandledExceptionSendErrorReportScreen : Form
    {
        private MethodInvoker _work;
        /// <summary>
        /// Written by the worker thread before it posts Close, and read only after ShowDialog has
        /// returned.
        /// </summary>
        private Exception _workException;

        private UnhandledExceptionSendErrorReportScreen(MethodInvoker work)
        {
            _work = work;
            Text = "Kennel Keeper";
            ClientSize = new Size(300, 70);
            StartPosition = FormStartPosition.CenterScreen;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ControlBox = false;

            Label label = new Label();
            label.Dock = DockStyle.Fill;
            label.TextAlign = ContentAlignment.MiddleCenter;
            label.Text = "Sending the error report...";
            Controls.Add(label);
        }

        public static void ShowDialog(MethodInvoker work)
        {
            using (UnhandledExceptionSendErrorReportScreen screen = new UnhandledExceptionSendErrorReportScreen(work))
            {
                screen.ShowDialog();
                if (screen._workException != null)
                {
                    throw screen._workException;
                }
            }
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // Started in OnShown so the form's handle already exists when DoWork calls
            // BeginInvoke.
            Thread thread = new Thread(DoWork);
            // A background thread, so an unfinished send does not keep the process alive once the
            // foreground threads end.
            thread.IsBackground = true;
            thread.Start();
        }

        private void DoWork()
        {
            try
            {
                _work();
            }
            catch (Exception e)
            {
                _workException = e;
            }
            // Reached after both success and failure, so the window always closes, and Close runs
            // on the UI thread.
            BeginInvoke(new MethodInvoker(Close));
        }
    }
}
