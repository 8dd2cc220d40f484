/*
 * Lets the user pick a person in a modal grid and builds a copy of a contract for that person.
 * ShowCopyDialog is the only way in, since the constructor is private. It shows the dialog, reads
 * SelectedPerson and disposes the dialog before any copying starts. It then asks IContractService
 * for the copy in steps, saves the contract and then each time account value, and opens the saved
 * copy through IContractViewService. Any failed save shows its message and stops.
 */
using System.Linq;
using System.Windows.Forms;
using Jalbeno.Contract;
using Jalbeno.Core;
using Jalbeno.Core.Interfaces;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Kontakt.Properties;

namespace Jalbeno.Kontakt.Contracts
{
    /// <summary>
    /// Copies a contract to a person the user picks from the list of persons: the contract with its
    /// details, work area, fees and yearly time account debits, saved and then opened.
    /// </summary>
    internal class CopyContractDialog : Form
    {
        private readonly DataGridView m_grid;

        private CopyContractDialog()
        {
            Text = Resources.CopyContractDialog_ShowCopyDialog_Caption;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            ClientSize = new System.Drawing.Size(460, 400);

            // Read-only with single full-row selection, so CurrentRow is the one picked person.
            // With AutoGenerateColumns off, only the three bound columns below appear.
            m_grid = new DataGridView
                     {
                         Name = "grdPersons",
                         Dock = DockStyle.Fill,
                         ReadOnly = true,
                         AllowUserToAddRows = false,
                         AllowUserToDeleteRows = false,
                         AutoGenerateColumns = false,
                         MultiSelect = false,
                         RowHeadersVisible = false,
                         SelectionMode = DataGridViewSelectionMode.FullRowSelect
                     };
            m_grid.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "Suchname", HeaderText = Resources.CopyContractDialog_SearchNameColumnCaption, Width = 150 });
            m_grid.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "Nachname", HeaderText = Resources.CopyContractDialog_LastNameColumnCaption, Width = 140 });
            m_grid.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "Vorname", HeaderText = Resources.CopyContractDialog_FirstNameColumnCaption, AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill });
            // Double-clicking a data row closes the dialog with OK, like the button; the header
            // row has RowIndex -1 and is ignored.
            m_grid.CellDoubleClick += (sender, e) =>
                                      {
                                          if (e.RowIndex >= 0)
                                              DialogResult = DialogResult.OK;
                                      };
            // Lists only persons, not companies, loaded through the current connection.
            m_grid.DataSource = new ts_DataPersonal_C(ts_evt.aktConnection, new PersonFilter { CompanyOrPerson = PersonFilter.CompanyPerson.Person });

            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 34 };
            var btnCancel = new Button { Name = "btnCancel", Text = "Cancel", DialogResult = DialogResult.Cancel };
            var btnOk = new Button { Name = "btnOK", Text = "OK", DialogResult = DialogResult.OK };
            // The panel flows right to left, so Cancel, added first, sits rightmost with OK to its
            // left.
            buttons.Controls.AddRange(new Control[] { btnCancel, btnOk });
            AcceptButton = btnOk;
            CancelButton = btnCancel;

            // The fill grid is added before the top label and the bottom button panel. Windows
            // Forms docks later controls first, so the grid takes only the space they leave.
            Controls.Add(m_grid);
            Controls.Add(new Label { Dock = DockStyle.Top, Height = 36, Text = Resources.CopyContractDialog_ShowCopyDialog_Description });
            Controls.Add(buttons);
        }

        /// <summary>The person picked; null for none.</summary>
        public ts_DataPersonal SelectedPerson
        {
            // Null when no row is current or when the bound item is not a ts_DataPersonal.
            get { return m_grid.CurrentRow == null ? null : m_grid.CurrentRow.DataBoundItem as ts_DataPersonal; }
        }

        /// <summary>Asks for the person and copies the contract to that person; the copy is opened.</summary>
        public static void ShowCopyDialog(ts_DataPersContract contract)
        {
            ts_DataPersonal person;
            using (var dialog = new CopyContractDialog())
            {
                // Cancel, closing the window, or having no current row all return without copying
                // anything.
                if (dialog.ShowDialog() != DialogResult.OK || dialog.SelectedPerson == null)
                    return;
                person = dialog.SelectedPerson;
            }

            var contractService = Dependency.Resolve<IContractService>();
            var newContract = contractService.CopyContractBasics(contract);
            // Person is set before the remaining copy steps, which all receive newContract.
            newContract.Person = person;
            contractService.CopyContractDetail(contract, newContract);
            contractService.CopyContractPerso(contract, newContract);
            contractService.CopyContractRoles(contract, newContract);
            // ToList fixes the copied values, so the saving below works on this one list.
            var timeAccountValues = contractService.CopyTimeAccountDebitValues(contract, newContract).ToList();

            string message;
            // If the contract save fails, || skips the values entirely; otherwise Any stops at the
            // first value that fails, leaving later values unsaved. message holds the text of
            // whichever save failed. When a value fails, the contract itself is already saved.
            if (!contractService.Save(newContract, out message) || timeAccountValues.Any(v => !v.Save(out message)))
            {
                Dependency.Resolve<IMessageService>().ShowWarning(message);
                return;
            }

            // Reached only when every save has succeeded.
            Dependency.Resolve<IContractViewService>().ShowContract(newContract);
        }
    }
}
