using System.Linq;
using System.Windows.Forms;
using Jalbeno.Core;
using Jalbeno.Core.Forms;
using Jalbeno.Core.Forms.Grid;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework.Extensions;
using Jalbeno.Framework.Tools;
using Jalbeno.Kontakt.Properties;

namespace Jalbeno.Contact.Forms.Contract
{
    public class ContractDatesGrid : UserControl
    {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Grid-Actions-SpecialFunctions

        public ContractDatesGrid()
        {
            InitializeComponent();

            if (DesignUtilities.InDesignMode)
            {
                return;
            }

            InitializeGrid();

            InitializeToolbar();
        }

        private void InitializeToolbar()
        {
            ctrlDataClassGrid.IsMenuVisible = true;
        }

        private void InitializeGrid()
        {
            ctrlDataClassGrid.AllowAddNew = false;
            ctrlDataClassGrid.AllowDelete = false;
            ctrlDataClassGrid.EnableSmartSave = true;

            //ColumnNames
            ctrlDataClassGrid.Columns.Add(new UnboundGridColumn("#DATE#", Resources.ContractDatesGrid_DateCaption, typeof(string), GetDateColumnValue, null));
            ctrlDataClassGrid.Columns.Add(new UnboundGridColumn("#CATEGORY#", Resources.ContractDatesGrid_CategoryCaption, typeof(string), GetCategoryColumnValue, null));
            ctrlDataClassGrid.Columns.Add(new UnboundGridColumn("#COVER#", Resources.ContractDatesGrid_IsCoverCaption, typeof(string), GetCoverColumnValue, null));
            ctrlDataClassGrid.Columns.Add(new GridColumn("Note", Resources.ContractDatesGrid_NoteCaption, typeof(string)));
            ctrlDataClassGrid.Columns.Add(new GridColumn("IsCanceled", Resources.ContractDatesGrid_IsCanceledCaption, typeof(bool)) { AllowEditing = false });
            ctrlDataClassGrid.Columns.Add(new GridColumn("StatusId", Resources.ContractDatesGrid_StatusCaption, typeof(int)) { Format = "S", DataMap = ts_evt.BasicCache.GetData_C<ts_DataPersContractDateStatus_C>(ts_BasicData.StatusForContractDate).ToDictionary(d => d.Value) });
            ctrlDataClassGrid.Columns.Add(new UnboundGridColumn("#STATUS#", Resources.ContractDatesGrid_ToDoCaption, typeof(string), GetStatusColumnValue, null));
        }

        private static object GetStatusColumnValue(object o)
        {
            var date = (ts_DataPersContractDate)o;
            bool considerStartTime = ts_evt.ConsiderStartTimeOfContractDatesOnToDoChecking;
            string toDo;
            date.GetDataStatusToDo(out toDo, considerStartTime);
            string result = date.Status.StatusTyp == ts_DataPersContractDateStatus.CDStatusTyp.Confirm ? Resources.ContractDatesGrid_StatusColumnValue_Confirm : string.Empty;
            result = result.Add(toDo, " & ");
            result = result.Add(date.ReplacementContractDate == null ? string.Empty : string.Format(Resources.ContractDatesGrid_GetStatusColumnValue_ReplacementDate, date.ReplacementContractDate.Start), " ");
            return result;
        }

        private static object GetCoverColumnValue(object o)
        {
            var date = (ts_DataPersContractDate)o;
            if (date.IsCover)
            {
                return Resources.ContractDatesGrid_CoverColumnValue;
            }

            return string.Empty;
        }

        private static object GetCategoryColumnValue(object o)
        {
            var date = (ts_DataPersContractDate)o;
            if (!date.IsActivityDate && !date.IsCastDate)
            {
                return string.Empty;
            }

            string category = date.IsRehearsal ? Resources.ContractDatesGrid_CategoryColumnValueRehearsal : Resources.ContractDatesGrid_CategoryColumnValuePerformance;

            return category;
        }

        private static object GetDateColumnValue(object o)
        {
            var date = (ts_DataPersContractDate)o;
            bool showStartTime = ts_evt.ShowStartTimeForContractDates;
            string prettyPrint = Zeitraum.PrettyPrint(date.Start, date.End, true, showStartTime);
            return prettyPrint;
        }




        #endregion

        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.ctrlDataClassGrid = new Jalbeno.Core.Forms.ctrlDataClassGrid();
            ((System.ComponentModel.ISupportInitialize)(this.ctrlDataClassGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // ctrlDataClassGrid
            // 
            this.ctrlDataClassGrid.AllowDelete = true;
            this.ctrlDataClassGrid.AllowResizing = C1.Win.C1FlexGrid.AllowResizingEnum.Columns;
            this.ctrlDataClassGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctrlDataClassGrid.EnableCursor = false;
            this.ctrlDataClassGrid.EnableDefaultCancelDialog = false;
            this.ctrlDataClassGrid.EnableSmartSave = false;
            this.ctrlDataClassGrid.Location = new System.Drawing.Point(0, 0);
            this.ctrlDataClassGrid.IsMenuVisible = false;
            this.ctrlDataClassGrid.Name = "ctrlDataClassGrid";
            this.ctrlDataClassGrid.ShowButtons = C1.Win.C1FlexGrid.ShowButtonsEnum.Always;
            this.ctrlDataClassGrid.Size = new System.Drawing.Size(676, 394);
            this.ctrlDataClassGrid.TabIndex = 0;
            // 
            // ContractDatesGrid
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ctrlDataClassGrid);
            this.Name = "ContractDatesGrid";
            this.Size = new System.Drawing.Size(676, 394);
            ((System.ComponentModel.ISupportInitialize)(this.ctrlDataClassGrid)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private ctrlDataClassGrid ctrlDataClassGrid;
    }
}
