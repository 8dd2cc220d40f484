/*
 * Shows a print settings form modally for the given DradaNixPrintFilter and returns its
 * DialogResult. The form is created on the first call only and kept in a static field, so every
 * later call reuses that one instance.
 */
#region Using directives

using System.Windows.Forms;
using Jalbeno.DataClasses;

#endregion

namespace Jalbeno.Perso.Forms.BedarfsPlan.DradaNix
{
    /// <summary>
    /// frmDradaNixPrintSettings-Kapsel
    /// </summary>
    public class DradaNixPrintSettingsDialog
    {

        #region Fields
        /// <summary>
        /// m_printSettingsForm
        /// </summary>
        private static frmDradaNixPrintSettings m_printSettingsForm;
        #endregion

        #region Methods - public

        /// <summary>
        /// show printsettings dialog
        /// </summary>
        ///<param name="filter"></param>
        public static DialogResult ShowDialog(DradaNixPrintFilter filter)
        {

            if (m_printSettingsForm == null)
            {
                m_printSettingsForm = new frmDradaNixPrintSettings();
            }

            // The filter is assigned on every call, before showing, so the reused form gets the
            // filter passed to this call.
            m_printSettingsForm.Filter = filter;
            return m_printSettingsForm.ShowDialog();
        }
        #endregion

        
    }
}
