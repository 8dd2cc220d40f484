/*
 * Wizard form that begins at the start page and creates one new address plan from the given data
 * layer when it is built. When the dialog closes with OK, it saves the plan, then each of the
 * plan's columns, then each column's display entries. Any save failure gathers all messages into
 * one error shown through the resolved message service, and the form stays open.
 */
using Jalbeno.Framework;
using Jalbeno.Framework.Extensions;
using Jalbeno.Framework.Forms.WinFormsWizard;
using System.Windows.Forms;
using Jalbeno.DataClasses.Plan;
using Jalbeno.Core;
using Jalbeno.Core.InversionOfControl;

namespace Jalbeno.Contact.Forms.AddressPlanWizard
{
    /// <summary>
    /// Wizard für die Anlage eines neuen Addressplanes
    /// </summary>
    public class NewAddressPlanWizard : WinFormsWizard
    {
        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="dal">DataAccessLayer</param>
        public NewAddressPlanWizard(ts_DataAddressPlan_C dal) : base(new NewAddressPlanStartPage())
        {
            m_messageService = Dependency.Resolve<IMessageService>();
            FormClosing += NewAddressPlanWizard_FormClosing;
            Height = 450;
            m_planDal = dal;
            // Plan returns this same instance, and the closing handler saves it.
            m_plan = m_planDal.GetNew();
        }

        private void NewAddressPlanWizard_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Beim OK-Button den AddressPlan samt Columns und Content speichern
            if (DialogResult == DialogResult.OK)
            {
                string message;
                bool allOk = true;

                // The non-short-circuit & makes every later save run even after one has failed, so
                // all error messages are collected.
                allOk = allOk & Plan.Save(out message);
                string mess_ext = string.Empty;

                // Spalten sammeln
                foreach (ts_DataAddressColumn column in Plan.PlanCols)
                {
                    string mess = string.Empty;
                    string m;
                    allOk = allOk & column.Save(out m);
                    // The column's own message is appended first; the messages of its displays are
                    // gathered in mess and appended after it.
                    mess_ext = mess_ext.Add(m, System.Environment.NewLine);
                    // Inhalte sammeln
                    foreach (ts_DataAddressDisplay display in column.Content)
                    {
                        allOk = allOk & display.Save(out m);
                        mess = mess.Add(m, System.Environment.NewLine);
                    }
                    mess_ext = mess_ext.Add(mess, System.Environment.NewLine);
                }
                if (!allOk)
                {
                    m_messageService.ShowError(message.Add(mess_ext, System.Environment.NewLine));
                    // Cancelling the close keeps the wizard open. For example, if one display save
                    // fails, allOk becomes false and the user stays in the wizard.
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Liefert den Adressplan
        /// </summary>
        public ts_DataAddressPlan Plan
        {
            get { return m_plan; }
        }

        /// <summary>
        /// Liefert den angeforderten AddressPlanLayout
        /// </summary>
        internal NewAddressPlanLayout PlanLayout { get; set; }

        private readonly ts_DataAddressPlan_C m_planDal;
        private readonly ts_DataAddressPlan m_plan;
        private readonly IMessageService m_messageService;
    }
}
