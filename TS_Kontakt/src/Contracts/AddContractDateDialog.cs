/*
 * Builds a fixed-size dialog in code with two date pickers that have check boxes, a note box, and
 * OK and Cancel buttons. Setting ContractDate before the dialog is shown loads that date into the
 * controls and switches the caption to the edit text. The OK handler copies the controls into the
 * date. It saves the date at once only when the fee is already saved, and it closes the dialog
 * with OK only once that step has succeeded.
 */
using System;
using System.Windows.Forms;
using Jalbeno.Core;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Kontakt.Contracts.Pages;
using Jalbeno.Kontakt.Properties;

namespace Jalbeno.Kontakt.Contracts
{
    /// <summary>
    /// Adds a date entered by hand (start, end and note, without activity or cast) to a fee of a
    /// contract, or edits such a date given in ContractDate. OK writes the entries into the date,
    /// adds a new date to the fee's dates and saves it when the fee is saved already.
    /// </summary>
    public class AddContractDateDialog : Form
    {
        private readonly ts_DataPersContractRolle m_contractRole;
        private readonly DateTimePicker m_dtpStart;
        private readonly DateTimePicker m_dtpEnd;
        private readonly TextBox m_txtNote;
        private ts_DataPersContractDate m_contractDate;

        public AddContractDateDialog(ts_DataPersContractRolle contractRole)
        {
            m_contractRole = contractRole;

            Text = Resources.AddContractDateDialog_AddContractDateTile;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ClientSize = new System.Drawing.Size(360, 170);

            m_dtpStart = new DateTimePicker { Name = "dtpStart", Left = 100, Top = 12, Width = 248, Format = DateTimePickerFormat.Short, ShowCheckBox = true };
            // Start keeps the DateTimePicker default of checked while End starts unchecked, so a
            // new date has a start and no end until the user ticks End.
            m_dtpEnd = new DateTimePicker { Name = "dtpEnd", Left = 100, Top = 42, Width = 248, Format = DateTimePickerFormat.Short, ShowCheckBox = true, Checked = false };
            m_txtNote = new TextBox { Name = "txtNote", Left = 100, Top = 72, Width = 248, Height = 50, Multiline = true };

            // OK has no DialogResult of its own; the dialog closes only when btnOk_Click sets one,
            // so a failed save leaves it open.
            var btnOk = new Button { Name = "btnOK", Text = "OK", Left = 192, Top = 135, Width = 75 };
            btnOk.Click += btnOk_Click;
            // Cancel closes with DialogResult.Cancel and touches no date.
            var btnCancel = new Button { Name = "btnCancel", Text = "Cancel", DialogResult = DialogResult.Cancel, Left = 273, Top = 135, Width = 75 };
            AcceptButton = btnOk;
            CancelButton = btnCancel;

            Controls.AddRange(new Control[]
                              {
                                  new Label { Text = RolesAndDatesPage_SR.AddContractDateDialog_Start, Left = 12, Top = 15, AutoSize = true }, m_dtpStart,
                                  new Label { Text = RolesAndDatesPage_SR.AddContractDateDialog_End, Left = 12, Top = 45, AutoSize = true }, m_dtpEnd,
                                  new Label { Text = RolesAndDatesPage_SR.AddContractDateDialog_Note, Left = 12, Top = 75, AutoSize = true }, m_txtNote,
                                  btnOk, btnCancel
                              });
        }

        /// <summary>
        /// The date: the one to edit when set before the dialog is shown; after OK the date that was
        /// added or edited.
        /// </summary>
        public ts_DataPersContractDate ContractDate
        {
            get { return m_contractDate; }
            set
            {
                m_contractDate = value;
                // Null only clears the field, so OK then creates a new date; the caption and
                // controls stay as they were.
                if (value == null)
                    return;
                Text = Resources.AddContractDateDialog_EditContractDateTile;
                SetPickerValue(m_dtpStart, value.Start);
                SetPickerValue(m_dtpEnd, value.End);
                m_txtNote.Text = value.Note;
            }
        }

        private static void SetPickerValue(DateTimePicker picker, DateTime? value)
        {
            // An unchecked picker stands for no value; when null is given, the picker's Value is
            // left as it was.
            picker.Checked = value.HasValue;
            if (value.HasValue)
                picker.Value = value.Value;
        }

        private static DateTime? GetPickerValue(DateTimePicker picker)
        {
            // Drops the time part: a picker set to 14:30 on some day yields that day at midnight,
            // and an unchecked picker yields null.
            return picker.Checked ? picker.Value.Date : (DateTime?)null;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Decided before the fallback below fills date, because only a new date gets the fee
            // and role and is added to ContractDates.
            bool isNew = m_contractDate == null;
            // A new date comes from GetNew on a ts_DataPersContractDate_C bound to the current
            // connection.
            var date = m_contractDate ?? new ts_DataPersContractDate_C(ts_evt.aktConnection, -1).GetNew();
            if (isNew)
            {
                date.ContractRole = m_contractRole;
                date.Role = m_contractRole.Role;
            }
            date.Start = GetPickerValue(m_dtpStart);
            date.End = GetPickerValue(m_dtpEnd);
            date.Note = m_txtNote.Text;

            // For a fee that is still new, the date is not saved here; it is only added to
            // ContractDates below. A failed save shows its message, adds nothing and keeps the
            // dialog open.
            if (!m_contractRole.IsNew)
            {
                string message;
                if (!date.Save(out message))
                {
                    Dependency.Resolve<IMessageService>().ShowWarning(message);
                    return;
                }
            }

            // Added only after a successful save, so a failed save never lists the date on the
            // fee.
            if (isNew)
                m_contractRole.ContractDates.Add(date);
            // Stored so that ContractDate returns the added or edited date to the caller after OK.
            m_contractDate = date;
            DialogResult = DialogResult.OK;
        }
    }
}
