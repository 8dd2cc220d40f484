/*
 * Lets the user pick a stored export plan from a lookup box, create, edit or delete plans through
 * buttons on that box, and run the export for the chosen plan. The constructor builds the
 * controls, sets up the box and its buttons, then loads the plan list. Each change to the plans
 * reloads that list as a new collection from the current connection and hands it to the box as its
 * data source. The chosen plan lives only in the box's edit value, which Definition reads and
 * writes. Export results reach the user through the injected message service.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using Jalbeno.Core;
using Jalbeno.Core.Forms;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Plan;
using Jalbeno.Framework.Forms.Extensions;
using Jalbeno.Order.Export;
using Jalbeno.Order.Forms.Properties;

namespace Jalbeno.Order.Forms.Export
{
    public class OrderExportDialog : Form
    {
        private readonly IMessageService m_messageService;
        private EditorButton m_editButton;
        private EditorButton m_deleteButton;
        private ts_DataOrderExportPlan_C m_planDal;

        private IContainer components;
        private LookUpEdit cboDefinitions;
        private Button btnStartExport;

        public OrderExportDialog(IMessageService messageService)
        {
            m_messageService = messageService;
            InitializeComponent();

            // In the designer the constructor stops after layout, so no lookup setup or data
            // access runs.
            if (DesignUtilities.InDesignMode)
            {
                return;
            }

            InitializeLookup();
            // Runs after InitializeLookup, so the freshly loaded list becomes the box's data
            // source.
            UpdatePlanDal();
        }

        private void InitializeLookup()
        {
            cboDefinitions.SetData("Bezeichnung", m_planDal);

            // Adds a dropdown column showing each plan's Bemerkung.
            cboDefinitions.Properties.Columns.Add(new LookUpColumnInfo("Bemerkung"));

            m_editButton = EditorButtonTools.CreateNewButton(ButtonKind.Edit);
            m_deleteButton = EditorButtonTools.CreateNewButton(ButtonKind.Delete);

            cboDefinitions.Properties.Buttons.Add(m_editButton);
            // The order of adding sets the order of the buttons, after the dropdown button from
            // InitializeComponent: edit, new, delete.
            cboDefinitions.Properties.Buttons.Add(EditorButtonTools.CreateNewButton(ButtonKind.NewEmpty));
            cboDefinitions.Properties.Buttons.Add(m_deleteButton);
        }

        private void cboDefinitions_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // Buttons whose Tag is not a ButtonKind are ignored; the dropdown button added in
            // InitializeComponent gets no Tag there.
            if (!(e.Button.Tag is ButtonKind))
            {
                return;
            }

            // Edit and Delete need a selected plan and do nothing without one; New always runs.
            switch ((ButtonKind)e.Button.Tag)
            {
                case ButtonKind.Delete:
                    if (Definition != null)
                    {
                        DeleteCurrentPlan();
                    }
                    break;
                case ButtonKind.NewEmpty:
                    CreateNewPlan();
                    break;
                case ButtonKind.Edit:
                    if (Definition != null)
                    {
                        EditCurrentPlan();
                    }
                    break;
            }
        }

        /// <summary>
        /// Opens the settings dialog for the selected plan; the OperationResult it returns is not
        /// checked here.
        /// </summary>
        private void EditCurrentPlan()
        {
            var def = Definition;
            OrderExportPlanSettingsDialog.ShowOrderExportPlanSettingsDialog(def);

            // Reloaded and found again by PlanID, as after a new plan, so the box shows the saved name.
            UpdatePlanDal();
            cboDefinitions.EditValue = m_planDal.FirstOrDefault(p => p.PlanID == def.PlanID);
        }

        /// <summary>
        /// Replaces the plan list with a new one from the current connection, so objects from the
        /// old list are no longer items of the box; callers that keep a selection find the plan
        /// again by PlanID.
        /// </summary>
        private void UpdatePlanDal()
        { 
            m_planDal = new ts_DataOrderExportPlan_C(ts_evt.aktConnection);
            cboDefinitions.Properties.DataSource = m_planDal;
        }

        /// <summary>
        /// The new plan is saved before the reload so that the reloaded list contains it; if no
        /// item with its PlanID is found, FirstOrDefault gives null and the box is cleared.
        /// </summary>
        private void CreateNewPlan()
        {
            var def = m_planDal.GetNew();

            def.Save();

            UpdatePlanDal();

            cboDefinitions.EditValue = m_planDal.FirstOrDefault(p => p.PlanID == def.PlanID);
        }

        /// <summary>
        /// Deletes the selected plan, then reloads the list; the box's edit value is not reset
        /// here.
        /// </summary>
        private void DeleteCurrentPlan()
        {
            Definition.Delete();

            UpdatePlanDal();
        }

        /// <summary>
        /// Null when nothing is selected or the edit value is not a ts_DataOrderExportPlan.
        /// </summary>
        public ts_DataOrderExportPlan Definition
        {
            get
            {
                return cboDefinitions.EditValue as ts_DataOrderExportPlan;
            }
            set
            {
                cboDefinitions.EditValue = value;
            }
        }

        private void btnStartExport_Click(object sender, EventArgs e)
        {
            if (Definition == null)
            {
                return;
            }

            // If the plan's configuration type is not found, the click ends without any message.
            var generatorType = Type.GetType(Definition.PlanGeneratorConfigurationType ?? string.Empty, false);
            if (generatorType == null)
            {
                return;
            }

            string message;
            // Export reports failure by returning false and giving the text to show in message.
            if (!OrderExportPlanGenerator.Export(Definition, out message))
            {
                m_messageService.ShowError(message);
                return;
            }

            m_messageService.ShowInformation(Resources.OrderExportDialog_ExportCompleted);

        }

        /// <summary>
        /// Disposes the designer's component container along with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(OrderExportDialog));
            cboDefinitions = new LookUpEdit();
            btnStartExport = new Button();
            ((ISupportInitialize)cboDefinitions.Properties).BeginInit();
            SuspendLayout();

            resources.ApplyResources(cboDefinitions, "cboDefinitions");
            cboDefinitions.Name = "cboDefinitions";
            cboDefinitions.Properties.Buttons.AddRange(new[]
            {
                new EditorButton((ButtonPredefines)resources.GetObject("cboDefinitions.Properties.Buttons"))
            });
            cboDefinitions.Properties.NullText = resources.GetString("cboDefinitions.Properties.NullText");
            cboDefinitions.ButtonClick += cboDefinitions_ButtonClick;

            resources.ApplyResources(btnStartExport, "btnStartExport");
            btnStartExport.Name = "btnStartExport";
            btnStartExport.UseVisualStyleBackColor = true;
            btnStartExport.Click += btnStartExport_Click;

            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(btnStartExport);
            Controls.Add(cboDefinitions);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Name = "OrderExportDialog";
            ShowIcon = false;
            ((ISupportInitialize)cboDefinitions.Properties).EndInit();
            ResumeLayout(false);
        }
    }
}
