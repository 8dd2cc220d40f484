/*
 * Lets the user open a new period of a chosen year-close type for several departments at once. On
 * load, the close-type lookup is filled from the basic cache and the pickers default to January
 * through December of the current year. Any change to either picker or to the close type rebuilds
 * the department list through LoadPossoblePeriodes. The add button writes one period per checked
 * department, then clears the shared cache and rebuilds the list so departments that now have the
 * period drop out. Validation and save errors are shown through errorProvider1.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using System.ComponentModel;
using Jalbeno.Framework.Tools;
using System.Collections.Generic;
using System.Linq;



using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Perso;
using Jalbeno.Perso.Forms;
using Jalbeno.Perso.Forms.Properties;
using Jalbeno.DataClasses.Global;
using Jalbeno.Framework.Forms;
using DevExpress.XtraEditors;
using Jalbeno.Framework.Forms.Controls;
using Jalbeno.Framework.Forms.Extensions;



namespace Jalbeno.Perso.Forms.Verwaltung
{
    public class frmPeriodenNew : Form
    {
        public frmPeriodenNew()
        {

            //Dieser Aufruf ist für den Designer erforderlich.
            InitializeComponent();


        }
        private IContainer components;

        private Label lblZeitkonto;
        private CheckedListBox checkedListBox1;
        private Button cmdAdd;
        private ErrorProvider errorProvider1;
        private Label label2;
        private KWMonthPicker kwmbBis;
        private Label label1;
        private KWMonthPicker kwmpVon;
        private Button cmdClose;
        private LabelWithDivider labelWithDivider3;
        private LookUpEdit cboCloseType;

        private void frmPeriodenNew_Load(object sender, EventArgs e)
        {

            // The lookup displays the Name member of the cached close types, and SelectFirstItem
            // leaves the first one selected.
            cboCloseType.SetData("Name", Jalbeno.DataClasses.Global.ts_evt.BasicCache.GetData_C<ts_DataYearCloseType_C>(ts_BasicData.SelectedTimeAccountTypes));
            cboCloseType.SelectFirstItem();

            // Only the start month feeds the eligibility check in LoadPossoblePeriodes; the end
            // month matters only when saving and in the reversed-range check.
            kwmpVon.YearMonth = new YearMonth(DateTime.Now.Year, 1);
            kwmbBis.YearMonth = new YearMonth(DateTime.Now.Year, 12);



        }

        /// <summary>
        /// Sets the end-before-start error on both pickers when "von" lies after "bis".
        /// </summary>
        /// <returns>True if the range is reversed.</returns>
        private bool MarkReversedRange()
        {
            // Equal months pass, so a one-month range is accepted.
            if (kwmpVon.YearMonth > kwmbBis.YearMonth)
            {
                errorProvider1.SetError(kwmpVon, Properties.Resources.frmPeriodenNew_EndBeforeStartError);
                errorProvider1.SetError(kwmbBis, Properties.Resources.frmPeriodenNew_EndBeforeStartError);
                return true;
            }

            return false;
        }

        private void LoadPossoblePeriodes()
        {
            // Clearing first also removes a save error set on cmdAdd, so a caller that wants its
            // own error shown must set it after this call.
            errorProvider1.Clear();

            if (MarkReversedRange())
            {
                return;
            }
            //Konto wird gesucht
            ts_DataYearCloseType closeType = (ts_DataYearCloseType)cboCloseType.EditValue;

            if (closeType == null)
            {
                errorProvider1.SetError(cboCloseType, Properties.Resources.frmPeriodenNew_NoTimeAccountChoosen);
                return;
            }

            YearMonth vonAlt = kwmpVon.YearMonth;



            // bisAlt is the month a preceding period must end in to adjoin the new start, for
            // example 2023-12 when von is 2024-01.
            YearMonth bisAlt = vonAlt.AddMonths(-1);

            IList<ts_DataDienstplanArten> arten = Jalbeno.DataClasses.Global.ts_evt.BasicCache.DepartmentOfCurrentUser;
            checkedListBox1.Items.Clear();
            // A department without any period of this close type is always offered. One that has
            // such periods is offered only if one ends exactly in bisAlt and none ends later. With
            // bisAlt 2023-12, a period ending 2023-12 qualifies it. A period ending 2024-06
            // excludes it, and periods ending only in 2022-12 leave a gap and exclude it too.
            foreach (ts_DataDienstplanArten kost in arten)
            {


                IList<ts_DataJahresabschluss> datas = kost.Periods.Where(a => a.YearCloseType == closeType).ToList();
                //Wenn entsprechendes Konto gefunden wurde, darf es nicht in Kollision
                //mit dem neuen Zeitraum geraten
                if(datas.Any())
                {
                    //Muss direkt an einen bestehenden Zeitraum anschließen
                    if(datas.FirstOrDefault(a => a.BisYearMonth == bisAlt) == null)
                    {
                        continue;
                    }

                    //Es darf kein späterer Zeitraum existieren
                    if(datas.FirstOrDefault(a => a.BisYearMonth > bisAlt) != null)
                    {
                        continue;
                    }
                    

                }


                // Each eligible department is added already checked.
                checkedListBox1.Items.Add(kost, true);
                
            }
           
        }


        private void button1_Click(object sender, EventArgs e)
        {
            // Only GetNew is used from this collection, to create the records saved below.
            ts_DataJahresabschluss_C datas = new ts_DataJahresabschluss_C(ts_evt.aktConnection, -1);
            ts_DataYearCloseType kons = (ts_DataYearCloseType)cboCloseType.EditValue;

            // On a reversed range, nothing is saved.
            if (MarkReversedRange())
            {
                return;
            }

            foreach ( object sel in checkedListBox1.CheckedItems)
            {
                ts_DataJahresabschluss data = datas.GetNew();

                // Every record gets the same close type and range; only the department differs.
                data.YearCloseType = kons;
                data.VonYearMonth = kwmpVon.YearMonth;
                data.BisYearMonth = kwmbBis.YearMonth;

                ts_DataDienstplanArten department = (ts_DataDienstplanArten)sel;
                data.DienstplanArt = department;



                string errorString;
                // Saving stops at the first failure; departments saved before it keep their new
                // period, and the list is reloaded so they are no longer offered.
                if (!data.Save(out errorString))
                {
                    // The cache is cleared and the list reloaded before the error is set, because
                    // the reload clears errorProvider1.
                    ts_evt.BasicCache.Clear();
                    LoadPossoblePeriodes();
                    //Fehler beim Speichern
                    errorProvider1.SetError(cmdAdd, errorString);
                    return;
                }

                //invalidation
                department.Periods = null;


            }

            //Daten neu einlesen
            ts_evt.BasicCache.Clear();


            //Anzeige updaten
            LoadPossoblePeriodes();


        }

        /// <summary>
        /// Any change of the range or close type rebuilds the list, which discards the user's check
        /// marks and checks every eligible department again.
        /// </summary>
        private void kwmpVon_ValueChanged(object sender, EventArgs e)
        {
            LoadPossoblePeriodes();
        }

        private void kwmbBis_ValueChanged(object sender, EventArgs e)
        {
            LoadPossoblePeriodes();
        }

        private void cmdClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void cboCloseType_EditValueChanged(object sender, EventArgs e)
        {
            LoadPossoblePeriodes();
        }



        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components owns errorProvider1, which is created with it in InitializeComponent, so
            // disposing the container also disposes the provider.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPeriodenNew));
            this.lblZeitkonto = new System.Windows.Forms.Label();
            this.checkedListBox1 = new System.Windows.Forms.CheckedListBox();
            this.cmdAdd = new System.Windows.Forms.Button();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.kwmbBis = new Jalbeno.Framework.Forms.KWMonthPicker();
            this.kwmpVon = new Jalbeno.Framework.Forms.KWMonthPicker();
            this.cmdClose = new System.Windows.Forms.Button();
            this.labelWithDivider3 = new System.Windows.Forms.LabelWithDivider();
            this.cboCloseType = new DevExpress.XtraEditors.LookUpEdit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboCloseType.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // lblZeitkonto
            // 
            resources.ApplyResources(this.lblZeitkonto, "lblZeitkonto");
            this.lblZeitkonto.Name = "lblZeitkonto";
            // 
            // checkedListBox1
            // 
            resources.ApplyResources(this.checkedListBox1, "checkedListBox1");
            this.checkedListBox1.FormattingEnabled = true;
            this.checkedListBox1.Name = "checkedListBox1";
            // 
            // cmdAdd
            // 
            resources.ApplyResources(this.cmdAdd, "cmdAdd");
            this.cmdAdd.Name = "cmdAdd";
            this.cmdAdd.UseVisualStyleBackColor = true;
            this.cmdAdd.Click += new System.EventHandler(this.button1_Click);
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // kwmbBis
            // 
            this.kwmbBis.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.kwmbBis, "kwmbBis");
            this.kwmbBis.Name = "kwmbBis";
            this.kwmbBis.TimeUnit = Jalbeno.Framework.Forms.KWMonthPicker.eTimeUnit.Month;
            this.kwmbBis.Value = new System.DateTime(2007, 1, 1, 0, 0, 0, 0);
            this.kwmbBis.ValueChanged += new System.EventHandler(this.kwmbBis_ValueChanged);
            // 
            // kwmpVon
            // 
            this.kwmpVon.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.kwmpVon, "kwmpVon");
            this.kwmpVon.Name = "kwmpVon";
            this.kwmpVon.TimeUnit = Jalbeno.Framework.Forms.KWMonthPicker.eTimeUnit.Month;
            this.kwmpVon.Value = new System.DateTime(2007, 1, 1, 0, 0, 0, 0);
            this.kwmpVon.ValueChanged += new System.EventHandler(this.kwmpVon_ValueChanged);
            // 
            // cmdClose
            // 
            resources.ApplyResources(this.cmdClose, "cmdClose");
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.UseVisualStyleBackColor = true;
            this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
            // 
            // labelWithDivider3
            // 
            resources.ApplyResources(this.labelWithDivider3, "labelWithDivider3");
            this.labelWithDivider3.Name = "labelWithDivider3";
            // 
            // cboCloseType
            // 
            resources.ApplyResources(this.cboCloseType, "cboCloseType");
            this.cboCloseType.Name = "cboCloseType";
            this.cboCloseType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEdit1.Properties.Buttons"))))});
            this.cboCloseType.EditValueChanged += new System.EventHandler(this.cboCloseType_EditValueChanged);
            // 
            // frmPeriodenNew
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cboCloseType);
            this.Controls.Add(this.cmdClose);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.kwmbBis);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.kwmpVon);
            this.Controls.Add(this.cmdAdd);
            this.Controls.Add(this.checkedListBox1);
            this.Controls.Add(this.lblZeitkonto);
            this.Controls.Add(this.labelWithDivider3);
            this.MaximizeBox = false;
            this.Name = "frmPeriodenNew";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.Load += new System.EventHandler(this.frmPeriodenNew_Load);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboCloseType.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

    }
}
