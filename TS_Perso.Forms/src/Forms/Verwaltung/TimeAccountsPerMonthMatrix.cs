/*
 * Shows monthly time account values in a grid, with one row per contract and one column per month,
 * and saves edited cells back. Setting TimeAccountManager rebuilds everything: it keeps the
 * contracts and time accounts that overlap the manager's month period, loads them into a matrix
 * keyed by contract and YearMonth, and FillGrid copies that matrix into the grid. The UserData of
 * each row holds its contract and the UserData of each column holds its YearMonth. The edit
 * handler, GetNew and Current use these to map a grid cell back to its matrix entry. All of these
 * rely on the matrix built by the setter.
 */
using System;
using System.Linq;
using System.Windows.Forms;

using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework.Matrix;
using Jalbeno.Framework.Tools;
using Jalbeno.DataClasses.Perso;

namespace Jalbeno.Perso.Forms.Verwaltung
{
    public partial class TimeAccountsPerMonthMatrix : UserControl, ITimeAccount
    {
        #region private variables
        private Jalbeno.Perso.Rapport.ZeitkontenManager m_timeAccountManager;
        private Zeitraum m_period;

        /// <summary>
        /// Rows are contracts and columns are YearMonth keys. The grid is filled from this matrix
        /// and edits are written into it. It stays null until the TimeAccountManager setter gets
        /// past its early returns.
        /// </summary>
        private IMatrixplan<ts_DataPersContract, YearMonth, ts_DataZeitkontenMonat> m_data;
        #endregion private variables

        #region constructor
        public TimeAccountsPerMonthMatrix()
        {
            InitializeComponent();
        }
        #endregion constructor

        #region public variables
        /// <summary>
        /// Reflects the grid flag that the TimeAccountManager setter turns off for the Salary type.
        /// </summary>
        public Boolean AllowEdit { get { return this.c1FlexGrid1.AllowEditing; } }

        public Jalbeno.Perso.Rapport.ZeitkontenManager TimeAccountManager
        {
            get { return m_timeAccountManager; }
            set
            {
                // A null value is ignored, so the previous manager and grid contents stay in
                // place.
                if (value == null)
                { return; }

                m_timeAccountManager = value;
                c1FlexGrid1.AllowEditing = m_timeAccountManager.Type != ts_DataZeitkontenMonat.eZmType.Salary;
                // The grid is emptied before the checks below, so each early return leaves an
                // empty grid.
                c1FlexGrid1.Clear();
                c1FlexGrid1.Cols.Count = 0;
                c1FlexGrid1.Rows.Count = 0;
                if (m_timeAccountManager.TimeAccounts == null)
                { return; }

                var lPeriod = m_timeAccountManager.PeriodMonth;
                // A start year of zero or less counts as no period being chosen, and nothing is
                // loaded.
                if (lPeriod.Start.Year <= 0)
                { return; }

                m_period = m_timeAccountManager.PeriodMonth.GetPeriod(false);
                // Rows are the contracts overlapping the period, ordered by ContractPerso.SortKey.
                // Columns are the months from GetMonthList.
                m_data = new Matrixplan<ts_DataPersContract, YearMonth, ts_DataZeitkontenMonat>
                    (m_timeAccountManager.Contacts.Where(n => n.Period.OverlapsWith(m_period)).OrderBy(n => n.ContractPerso.SortKey), 
                    m_timeAccountManager.PeriodMonth.GetMonthList());

                var lTimeAccounts = m_timeAccountManager.TimeAccounts;
                // Only accounts whose contract overlaps the period are placed into their contract
                // and month cell.
                foreach (var lSalaryProcess in lTimeAccounts.Where(n=>n.Contract.Period.OverlapsWith(m_period)))
                {
                    m_data.SetData(lSalaryProcess.Contract, lSalaryProcess.YearMonth, lSalaryProcess);
                }
                FillGrid(c1FlexGrid1, m_data);
            }
        }
        #endregion public variables

        #region private methods
        /// <summary>
        /// Row 0 holds the column captions and column 0 holds the person captions, so each data
        /// cell sits one row and one column past its matrix position.
        /// </summary>
        private void FillGrid<TRow, TCol, TData>(C1.Win.C1FlexGrid.C1FlexGrid g, IMatrixplan<TRow, TCol, TData> mp)
        {
            Jalbeno.Framework.Forms.Tools.SetJalbenoStyle(g);

            #region setup of grid

            // For example, 3 contracts and 12 months give 4 grid rows and 13 grid columns.
            g.Rows.Count = this.m_data.NumRows + 1;
            g.Rows.Fixed = 1;
            g.Cols.Count = this.m_data.NumColumns + 1;
            g.Cols.Fixed = 0;
            g.Cols.Frozen = 1; // 1st column non-scrollable
            g.Cols[0].AllowEditing = false;
            g.Cols[0].Width = 160;
            g.SetData(0, 0, Jalbeno.Perso.Forms.Properties.Resources.TimeAccountsPerMonthMatrix_PersonColumnHeaderCaption);
            int nCol = 0;
            foreach (var col in m_data.ColumnKeys)
            {
                nCol++;
                g.Cols[nCol].DataType = typeof(float);
                g.Cols[nCol].Format = "0.0#";
                g.SetData(0, nCol, col.ToString());
                // The YearMonth key is stored on the column so that edit and selection code can
                // find the matrix cell again.
                g.Cols[nCol].UserData = col;
            }
            #endregion setup of grid

            {
                int nRow = 0;
                foreach (var row in m_data.RowKeys)
                {
                    nRow++;
                    g.SetData(nRow, 0, row.GetCaptionByPeriod(m_period));
                    // The contract is stored on the row for the same lookup.
                    g.Rows[nRow].UserData = row;
                }
                nCol = 0;
                foreach (var col in m_data.ColumnKeys)
                {
                    nCol++;
                    nRow = 0;
                    foreach (var row in m_data.RowKeys)
                    {
                        nRow++;
                        var d = m_data.GetData(row, col);
                        // A month with no entry for a contract leaves its cell empty.
                        if (d != null)
                        {
                            g.SetData(nRow, nCol, d.Wert);
                        }
                    }
                }
            }
        }
        #endregion private methods

        /// <summary>
        /// Uebernahme der geaenderten Zahl (Wert) in die ZKM-Tabelle
        /// </summary>
        private void c1FlexGrid1_AfterEdit(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            Single lNewValue;
            // The cell value is read back as text and parsed as Single. Text that does not parse
            // cancels the edit without touching the data.
            var  lValid = Single.TryParse(Convert.ToString(c1FlexGrid1[e.Row, e.Col]), out lNewValue);
            if (!lValid)
            {
                e.Cancel = true;
                return;
            }

            ts_DataPersContract lContract = (ts_DataPersContract)c1FlexGrid1.Rows[e.Row].UserData;
            YearMonth lYearMonth = (YearMonth)c1FlexGrid1.Cols[e.Col].UserData;
            var lZkm = m_data.GetData(lContract, lYearMonth);
            // If the cell has no entry yet, a new one comes from the manager and is placed in the
            // matrix before saving. A failed save then has to remove it again.
            var lIsNew = lZkm == null;
            if (lIsNew)
            {
                lZkm = m_timeAccountManager.GetNew();
                lZkm.Contract = lContract;
                lZkm.YearMonth = lYearMonth;
                m_data.SetData(lContract, lYearMonth, lZkm);
            }

            lZkm.Wert = lNewValue;
            // Values typed here are flagged as manual entries before saving.
            lZkm.IsManualEntry = true;
            String lMessage;

            var lSucceeded = lZkm.Save(out lMessage);
            if (lSucceeded)
            { return; }
            // On a failed save, the message from Save is shown as a warning, the cell is cleared
            // and the edit is cancelled.
            Jalbeno.Core.IMessageService lMS = Jalbeno.Core.InversionOfControl.Dependency.Resolve<Jalbeno.Core.IMessageService>();
            lMS.ShowWarning(lMessage);
            this.c1FlexGrid1.SetData(e.Row, e.Col, null);
            if (lIsNew)
            { m_data.SetData(lContract, lYearMonth, null); }
            e.Cancel = true;
        }

        #region -Interface
        public void Save()
        {
            throw new NotSupportedException();
        }

        public Jalbeno.DataClasses.Perso.ts_DataZeitkontenMonat GetNew()
        {
            var lNew = this.m_timeAccountManager.GetNew();
            // Row 0 and column 0 hold captions, so a contract or month is only prefilled when the
            // cursor is on a data row or data column. Otherwise the object keeps whatever the
            // manager's GetNew set.
            if (c1FlexGrid1.Row > 0)
            {
                ts_DataPersContract lContract = (ts_DataPersContract)c1FlexGrid1.Rows[c1FlexGrid1.Row].UserData;
                lNew.Contract = lContract;
            }
            if (c1FlexGrid1.Col > 0)
            {
                YearMonth lYearMonth = (YearMonth)c1FlexGrid1.Cols[c1FlexGrid1.Col].UserData;
                lNew.YearMonth = lYearMonth;
            }
            return lNew;
        }

        public Jalbeno.DataClasses.Perso.ts_DataZeitkontenMonat Current
        {
            get 
            {
                // Both row and column must be past the caption row and the name column; otherwise
                // no entry is current.
                if (c1FlexGrid1.Row > 0 && c1FlexGrid1.Col > 0)
                {
                    ts_DataPersContract lContract = (ts_DataPersContract)c1FlexGrid1.Rows[c1FlexGrid1.Row].UserData;
                    YearMonth lYearMonth = (YearMonth)c1FlexGrid1.Cols[c1FlexGrid1.Col].UserData;
                    return this.m_data.GetData(lContract, lYearMonth);
                }
                return null;
            }
        }

        public void Print()
        {
            // The print file name is a safe file name combined with the documents storage path.
            var lPrintOptions =
                new Jalbeno.Framework.GridPrintOptions
                {
                    FileName = System.IO.Path.Combine((Jalbeno.Framework.Tools.ts_FileTools.GetDocumentsStorage(null))
                            , Jalbeno.Framework.Tools.ts_FileTools.GetSafeFileName(string.Empty))
                };

            var lDialog = new Jalbeno.Core.Forms.Printing.frmGridPrintDialog(this.c1FlexGrid1, lPrintOptions)
            {
                Text = Jalbeno.Perso.Forms.Properties.Resources.TimeAccountsPerMonthMatrix_PrintDialogText
            };

            lDialog.ShowDialog();
        }

        void ITimeAccount.Refresh()
        {
            // The grid is rebuilt from the current matrix, so edits stored in m_data show up
            // again.
            FillGrid(c1FlexGrid1, m_data);
        }
        #endregion -Interface

        #region context menu

        private void OnBeforeMouseDown(object sender, C1.Win.C1FlexGrid.BeforeMouseDownEventArgs e)
        {
            int r = c1FlexGrid1.MouseRow, c = c1FlexGrid1.MouseCol;
            // Only a right click past the fixed rows and columns is handled. It makes the clicked
            // cell current unless the click already lies in the selection, so later handling sees
            // the cell under the mouse.
            if (e.Button == System.Windows.Forms.MouseButtons.Right && r > c1FlexGrid1.Rows.Fixed && c > c1FlexGrid1.Cols.Fixed)
            {
                if (c1FlexGrid1.SelectionMode == C1.Win.C1FlexGrid.SelectionModeEnum.ListBox)
                {
                    if (!c1FlexGrid1.Rows[r].Selected)
                    {
                        c1FlexGrid1.Row = r;
                        c1FlexGrid1.Col = c;
                    }
                }
                else if (!c1FlexGrid1.Selection.Contains(c1FlexGrid1.MouseRow, c1FlexGrid1.MouseCol))
                    c1FlexGrid1.Select(c1FlexGrid1.MouseRow, c1FlexGrid1.MouseCol);
            }
        }


        #endregion
    }
}
