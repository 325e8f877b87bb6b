using System.Windows.Forms;
using System;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
    /// <summary>
    /// Contains utility classes for showing giving forms.
    /// </summary>
    public static class ModalUtility
    {
        /// <summary>
        /// Shows a common dialog box.
        /// </summary>
        /// <param name="commonDialog">A CommonDialog object.</param>
        public static DialogResult ShowDialog(CommonDialog commonDialog)
        {
            //Preconditions
            if (commonDialog == null)
            {
                // Checked before the call so a null fails with the parameter name instead of a
                // null reference error.
                throw new ArgumentNullException("commonDialog");
            }

            //Body
            return commonDialog.ShowDialog();
        }

    }
}
