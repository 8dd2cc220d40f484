/*
 * Hosts a grid bound through a BindingSource to the count-down steps that the manager returns for
 * a production and kind. InitCdGrid must run before Fill: it builds the columns and sets editing
 * from the user's right. The offset and length columns are unbound, and the grid reads and writes
 * them through GetUnboundValue and SetUnboundValue, converting between minutes and hour and minute
 * text. fg_AfterRowColChange and bs_AddingNew pass the grid's and the binding source's events on
 * to the owner, which supplies the new steps. CountDownDeleted tells the owner that a step was
 * removed.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using Jalbeno.Core;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Perso.PersBedarf;
using Jalbeno.DataClasses.Security;
using Jalbeno.Framework.Forms;
using Jalbeno.Framework.Tools;
using Jalbeno.Perso.Forms.Properties;

namespace Jalbeno.Perso.BedarfsPlan
{
    /// <summary>
    /// The count-down steps of a production of a kind in a grid: the step's activity type, its start before the
    /// planned activity's begin or after its end, its length, notes and whether it is planned at once. An edited
    /// row is saved at once; Delete removes the current step with its demands.
    /// </summary>
    public class ctrlCountdownTemplate : UserControl, ICountdownTemplatesControl
    {
        private readonly IMessageService m_messageService;
        private readonly IRoleManager m_roleManager;
        private readonly ICountDownManager m_countDownManager;
        private readonly C1FlexGrid fgCD;
        private readonly BindingSource bsCD;

        /// <summary>
        /// Raised with the grid as sender and the grid's own arguments.
        /// </summary>
        public event RangeEventHandler fg_AfterRowColChange;

        /// <summary>
        /// The owner supplies the object for a row the user adds, through the AddingNewEventArgs
        /// passed on from bsCD.
        /// </summary>
        public event AddingNewEventHandler bs_AddingNew;

        public event EventHandler CountDownDeleted;

        public ctrlCountdownTemplate(IMessageService messageService, IRoleManager roleManager, ICountDownManager countDownManager)
        {
            m_messageService = messageService;
            m_roleManager = roleManager;
            m_countDownManager = countDownManager;

            bsCD = new BindingSource();
            bsCD.AddingNew += (sender, e) => { if (bs_AddingNew != null) bs_AddingNew(sender, e); };
            fgCD = new C1FlexGrid { Dock = DockStyle.Fill, DataSource = bsCD, AutoGenerateColumns = false };
            fgCD.AfterRowColChange += (sender, e) => { if (fg_AfterRowColChange != null) fg_AfterRowColChange(sender, e); };
            fgCD.AfterEdit += fgCD_AfterEdit;
            fgCD.GetUnboundValue += fgCD_GetUnboundValue;
            fgCD.SetUnboundValue += fgCD_SetUnboundValue;
            fgCD.KeyDown += fgCD_KeyDown;
            Controls.Add(fgCD);
        }

        public Control Control
        {
            get { return this; }
        }

        public ts_DataCountDown CurrentCountDown
        {
            // The lambda reads the item at the index it is given and casts it, giving null for a
            // row that holds no ts_DataCountDown.
            get { return fgCD.GetDataObject<BindingSource, ts_DataCountDown>((bs, index) => bs[index] as ts_DataCountDown); }
        }

        public bool AllowNew
        {
            get { return bsCD.AllowNew; }
            set { bsCD.AllowNew = value; }
        }

        /// <summary>Builds the columns; the user may edit with the right to write count-downs.</summary>
        public void InitCdGrid()
        {
            bool writable = m_countDownManager.CurrentUserCanWriteCountDowns();
            fgCD.AllowAddNew = writable;
            fgCD.AllowEditing = writable;
            fgCD.AllowDelete = writable;
            fgCD.ExtendLastCol = true;
            // Column 0 is the fixed row-header column; the added columns start at index 1.
            fgCD.Cols.Count = 1;

            Column col = fgCD.Cols.Add();
            col.Name = "AuffTyp";
            col.Caption = Resources.frmPersoBedarfsPlan_ActivityCaption;
            // The map shows each activity type by its name and offers only count-down types. The
            // column is read-only, so a step's type is never changed in this grid.
            col.DataMap = ts_evt.BasicCache.GetData_C<ts_DataAuffTyp_C>(ts_BasicData.ActivityTypes).Where(d => d.IsCountDownTyp).ToDictionary(d => d, d => d.Name);
            col.AllowEditing = false;

            // Columns 2 and 3 show the signed BeginnOffsetMinutes, column 4 the length.
            AddUnboundColumn("BeforeOffset", "vor Akt.-Begin");
            AddUnboundColumn("AfterOffset", "nach Akt.-Ende");
            AddUnboundColumn("#DurationMin", "Dauer");

            col = fgCD.Cols.Add();
            col.Name = "Bemerkung";
            col.Caption = Resources.frmPersoBedarfsPlan_DescriptionCaption;
            col.DataType = typeof(string);

            col = fgCD.Cols.Add();
            col.Name = "BemerkungTechnik";
            col.Caption = Resources.frmPersoBedarfsPlan_DescriptionTechnicalCaption;
            col.DataType = typeof(string);

            col = fgCD.Cols.Add();
            col.Name = "AutoCreate";
            col.Caption = Resources.frmPersoBedarfsPlan_AutoCreateCaption;
            col.DataType = typeof(bool);
        }

        private void AddUnboundColumn(string name, string caption)
        {
            Column col = fgCD.Cols.Add();
            col.Name = name;
            col.Caption = caption;
            col.DataType = typeof(string);
            // The mask takes four digits split as hours and minutes; SetUnboundValue passes the
            // text to ts_Convert.String2Minutes.
            col.EditMask = "00:00";
        }

        /// <summary>Shows the production's steps of the kind; the grid does not narrow them by the owner group of their demands.</summary>
        public void Fill(ts_DataStueck production, ts_DataCountDownArt countDownType, ts_DataGroup ownerGroup)
        {
            // Replacing the DataSource drops the previous list, and nothing in it is saved here,
            // so call SaveData first to keep pending changes.
            bsCD.DataSource = m_countDownManager.GetCountDowns(production, countDownType);
        }

        public void Clear()
        {
            bsCD.DataSource = null;
        }

        /// <summary>Saves the steps changed and not yet saved.</summary>
        public void SaveData()
        {
            // Nothing is bound after Clear or before Fill.
            if (bsCD.DataSource == null)
                return;
            string message;
            // Only dirty steps are saved. A failed save shows its message and the loop goes on
            // with the next step, so one error does not stop the others.
            foreach (ts_DataCountDown countDown in bsCD.List.OfType<ts_DataCountDown>().Where(cd => cd.IsDirty))
                if (!countDown.Save(out message))
                    m_messageService.ShowError(Resources.frmPersoBedarfsPlan_ErrorWhileSaving + Environment.NewLine + message);
        }

        private ts_DataCountDown RowCountDown(int row)
        {
            // A row bound to no item has a negative DataIndex, and the upper check covers a list
            // shorter than the grid; both give null.
            int index = fgCD.Rows[row].DataIndex;
            return index < 0 || index >= bsCD.Count ? null : bsCD[index] as ts_DataCountDown;
        }

        /// <summary>
        /// Every finished edit saves its step at once. A failed save shows the message and marks
        /// the event cancelled.
        /// </summary>
        private void fgCD_AfterEdit(object sender, RowColEventArgs e)
        {
            string message;
            ts_DataCountDown countDown = RowCountDown(e.Row);
            if (countDown != null && !countDown.Save(out message))
            {
                m_messageService.ShowError(Resources.frmPersoBedarfsPlan_ErrorWhileSaving + Environment.NewLine + message);
                e.Cancel = true;
            }
        }

        /// <summary>A negative offset (before the begin) shows in column 2, a positive one (after the end) in column 3.</summary>
        private void fgCD_GetUnboundValue(object sender, UnboundValueEventArgs e)
        {
            ts_DataCountDown countDown = RowCountDown(e.Row);
            if (countDown == null)
                return;
            // Example: BeginnOffsetMinutes -90 shows the text for 90 minutes in column 2 and an
            // empty column 3; +45 shows only in column 3; 0 shows in neither.
            if (e.Col == 4)
                e.Value = ts_Convert.Minutes2HourMinutesString(countDown.DurationMinutes);
            else if ((e.Col == 2 && countDown.BeginnOffsetMinutes < 0) || (e.Col == 3 && countDown.BeginnOffsetMinutes > 0))
                e.Value = ts_Convert.Minutes2HourMinutesString(Math.Abs(countDown.BeginnOffsetMinutes));
            else if (e.Col == 2 || e.Col == 3)
                e.Value = string.Empty;
        }

        private void fgCD_SetUnboundValue(object sender, UnboundValueEventArgs e)
        {
            ts_DataCountDown countDown = RowCountDown(e.Row);
            if (countDown == null)
                return;
            // Column 2 stores the minutes negated and column 3 stores them as they are, so typing
            // 90 minutes in column 2 sets the offset to -90. A value typed in one column therefore
            // replaces what the other column showed.
            int minutes = ts_Convert.String2Minutes((string)e.Value);
            if (e.Col == 4)
                countDown.DurationMinutes = minutes;
            else if (e.Col == 2 || e.Col == 3)
                countDown.BeginnOffsetMinutes = e.Col == 2 ? -minutes : minutes;
        }

        /// <summary>The performance step stays; a step with demands is deleted only when the user confirms.</summary>
        private void fgCD_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Delete)
                return;
            // The key is marked handled before any check, so the grid's own Delete never removes a
            // row, even when the step stays.
            e.Handled = true;
            ts_DataCountDown countDown = CurrentCountDown;
            if (countDown == null || countDown.IsPerformance)
                return;
            if (countDown.Aufgaben.Count > 0 && m_messageService.AskYesNoQuestion(Resources.frmPersoBedarfsPlan_DeleteCountDownActivity_Message,
                    Resources.frmPersoBedarfsPlan_DeleteCountDownActivity_Caption) != MessageServiceResult.Yes)
                return;
            // The demands go through the role manager before the step itself is deleted.
            foreach (ts_DataBesetzungStd job in countDown.Aufgaben)
                m_roleManager.DeleteRole(job);
            // A new step has no stored record, so it is only taken out of the list. A stored step
            // leaves the list only when Delete succeeds.
            if (countDown.IsNew || countDown.Delete())
            {
                bsCD.Remove(countDown);
                if (CountDownDeleted != null)
                    CountDownDeleted(this, EventArgs.Empty);
            }
        }
    }
}
