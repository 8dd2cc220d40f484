/*
 * Shows monthly time-account entries in a bound flex grid, with optional grouping by contract and
 * account. Assigning a ZeitkontenManager fills the lookup maps for the account and contract
 * columns, binds a sorted copy of the manager's entries and rebuilds the subtotal rows. Editing is
 * allowed only while the current entry permits user changes. Moving to another row saves the entry
 * being left if it is dirty, and a failed save shows a warning.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using Jalbeno.Core;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Perso;
using Jalbeno.Framework.Tools;
using Jalbeno.Perso.Forms.Properties;
using Jalbeno.Perso.Rapport;

namespace Jalbeno.Perso.Forms.Verwaltung
{
    public partial class TimeAccountList : UserControl, ITimeAccount
    {
        #region Attributes

        /// <summary>
        /// Source of entries, contracts and the period; stays null until the setter gets a non-null
        /// value.
        /// </summary>
        private ZeitkontenManager m_timeAccountManager;
        /// <summary>
        /// Read by Group to decide whether subtotal rows are inserted.
        /// </summary>
        private bool m_isGroupt;
        #endregion Attributes

        #region Constructor

        public TimeAccountList()
        {
            InitializeComponent();
            fg.AutoResize = false;
            // Column order matters: with one fixed column at index 0, VertragsNr is index 1,
            // ZeitKtoNr index 2 and ManualValue index 4, which are the indexes Tree.Column and
            // Group use.
            Column col = fg.Cols.Add();
            col.TextAlign = TextAlignEnum.LeftCenter;
            col.Name = "VertragsNr";
            col.Caption = Resources.TimeAccounList_ContractNoColCaption;
            col.AllowEditing = false;
            col.Width = 200;

            col = fg.Cols.Add();
            col.TextAlign = TextAlignEnum.LeftCenter;
            col.Name = "ZeitKtoNr";
            col.Caption = Resources.TimeAccounList_AccountColCaption;
            col.AllowEditing = false;

            col = fg.Cols.Add();
            col.TextAlign = TextAlignEnum.LeftCenter;
            col.Name = "YearMonth";
            col.DataType = typeof(YearMonth);
            col.Caption = Resources.TimeAccounList_YearMonthColCaption;
            col.AllowEditing = false;
            col.Format = "yyyy MMM";

            col = fg.Cols.Add();
            col.TextAlign = TextAlignEnum.LeftCenter;
            col.Name = "ManualValue";
            col.Caption = Resources.TimeAccounList_ValueColCaption;
            col.AllowEditing = true;
            // 1.234 shows as "1.23", and zero shows as empty text.
            col.Format = "#.##";
            col.DataType = typeof(float);
            
            col = fg.Cols.Add();
            col.Name = "IsManualEntry";
            col.Caption = Resources.TimeAccountList_ManualCaption;
            col.DataType = typeof(bool);
            col.Width = 50;
            col.AllowEditing = true;

            col = fg.Cols.Add();
            col.Name = "ZmType";
            col.Caption = Resources.TimeAccounList_AccountTypeColCaption;
            col.TextAlign = TextAlignEnum.LeftCenter;
            col.DataType = typeof(Int32);
            // The map shows enum names for the stored Int32 codes and offers them as choices when
            // editing.
            col.DataMap = ts_Tools.EnumToDictionary(typeof(ts_DataZeitkontenMonat.eZmType));
            col.Width = 100;
            col.AllowEditing = true;

            col = fg.Cols.Add();
            col.TextAlign = TextAlignEnum.LeftCenter;
            col.Name = "Note";
            col.Caption = Resources.TimeAccounList_DescriptionColCaption;
            col.AllowEditing = true;

            col = fg.Cols.Add();
            col.TextAlign = TextAlignEnum.LeftCenter;
            col.Name = "FromDifferentTimeAccountId";
            col.Caption = Resources.TimeAccounList_DifferentAccountColCaption;
            col.AllowEditing = false;

            fg.ExtendLastCol = true;
            fg.Tree.Column = 1;
        }

        #endregion Constructor

        #region Interface ITimeAccount

        public ZeitkontenManager TimeAccountManager
        {
            get
            {
                return m_timeAccountManager;
            }
            set
            {
                // A null value is ignored, so the previous manager and grid contents stay.
                if (value == null)
                    return;
                m_timeAccountManager = value;

                // The account lookup is built only once and kept for later managers. ToDictionary
                // throws if two accounts share a ZeitKtoNr.
                if (fg.Cols["ZeitKtoNr"].DataMap == null)
                {
                    fg.Cols["ZeitKtoNr"].DataMap = ts_evt.BasicCache.GetData_C<ts_DataZeitkonten_C>(ts_BasicData.ts_DataZeitkonten).ToDictionary(z => z.ZeitKtoNr);
                    // Both columns hold account numbers, so they share one map.
                    fg.Cols["FromDifferentTimeAccountId"].DataMap = fg.Cols["ZeitKtoNr"].DataMap;
                }

                if (m_timeAccountManager.Contacts != null)
                {
                    // Rebuilt on every assignment because captions depend on the manager's current
                    // period month.
                    fg.Cols["VertragsNr"].DataMap = m_timeAccountManager.Contacts.ToDictionary(n => n.Value,
                        cc => cc.GetCaptionByPeriod(m_timeAccountManager.PeriodMonth.GetPeriod(false)));
                }

                // Rows are sorted by contract sort key, then account, then month, so rows that
                // belong together are adjacent for the subtotals in Group. A new list is bound, so
                // adding to or removing from the manager's collection shows only after the next
                // assignment. If TimeAccounts is null, the old list stays bound.
                if (m_timeAccountManager.TimeAccounts != null)
                        tsDataZeitkontenMonatBindingSource.DataSource = m_timeAccountManager.TimeAccounts.OrderBy(n => n.Contract.ContractPerso.SortKey).ThenBy(n => n.ZeitKtoNr).ThenBy(n => n.JahrMonat).ToList();

                // New data requires the subtotal rows to be rebuilt.
                Group();
            }
        }
        public bool IsGroupt
        {
            get { return m_isGroupt; }
            set
            {
                m_isGroupt = value;
                Group();
            }
        }
        public bool AllowEdit
        {
            get
            {
                return true;
            }
        }

        public ts_DataZeitkontenMonat Current
        {
            get 
            {
                // Without a manager this returns null, so edits are blocked and Save does nothing.
                if (m_timeAccountManager == null)
                    return null;
                return tsDataZeitkontenMonatBindingSource.Current as ts_DataZeitkontenMonat;
            }
        }
        public void Print()
        {
            C1FlexGridPrintable fpr = new C1FlexGridPrintable(fg);
            fpr.PrintInfo.ShowOptionsDialog = false;
            // Throws if no manager has been assigned yet.
            fpr.PrintInfo.PageHeader = string.Format(Resources.TimeAccounList_PrintPageHeaderFormat, m_timeAccountManager.GetCaption());
            fpr.PrintPreview();
        }

        public void Save()
        {
            ts_DataZeitkontenMonat dc = Current;
            if (dc != null && dc.IsDirty)
            {
                string errorMsg;
                if (dc.Save(out errorMsg) == false)
                {
                    IMessageService ims = Dependency.Resolve<IMessageService>(null);
                    ims.ShowWarning(errorMsg);
                }
            }
        }
        public ts_DataZeitkontenMonat GetNew()
        {
            if (m_timeAccountManager == null)
                return null;
            // Month, contract and account are copied from the selected row so the new entry joins
            // the same group; with no selection the manager's defaults stay.
            ts_DataZeitkontenMonat nea = m_timeAccountManager.GetNew();
            if (Current != null)
            {
                nea.YearMonth = Current.YearMonth;
                nea.Contract = Current.Contract;
                nea.TimeAccount = Current.TimeAccount;
            }
            return nea;
        }

        private void Group()
        {
            fg.Styles[CellStyleEnum.Subtotal0].Font = new System.Drawing.Font(fg.Font, System.Drawing.FontStyle.Bold);
            fg.Styles[CellStyleEnum.Subtotal1].BackColor = System.Drawing.Color.Lavender;
            fg.Styles[CellStyleEnum.Subtotal1].ForeColor = System.Drawing.Color.Black;
            // Existing subtotal rows are cleared first, so repeated calls do not add extra rows.
            fg.Subtotal(AggregateEnum.Clear);

            if (IsGroupt)
            {
                // Level 1 adds a caption-only row per contract (column 1). Level 2 adds a row per
                // account (column 2) that sums ManualValue (column 4). For example, months of 1.5
                // and 2 under one account give a sum row of 3.5.
                fg.Subtotal(AggregateEnum.None, 1, 1, 4, "{0}");
                fg.Subtotal(AggregateEnum.Sum, 2, 2, 4, Resources.TimeAccounList_SumFormat);
            }
        }

        #endregion Interface ITimeAccount

        #region private

        private void fg_BeforeEdit(object sender, RowColEventArgs e)
        {
            ts_DataZeitkontenMonat dc = Current;
            if (dc != null && dc.AllowUserModifie)
                return;

            // Cancelled whenever there is no current entry or it disallows user changes.
            e.Cancel = true;
        }

        private void fg_BeforeRowColChange(object sender, RangeEventArgs e)
        {
            // Only row changes save; moving between columns of the same row does not. r1 is below
            // zero when no row was selected before, so there is nothing to save. Because the event
            // fires before the move, Current is still the row being left.
            if (e.OldRange.r1 != e.NewRange.r1)
            {
                if (e.OldRange.r1 >= 0)
                    Save();
            }
        }

        #endregion private
    }



}
