/*
 * Settings page for an order export plan: a double list shows the fields not yet chosen on one
 * side and the chosen columns, in order, on the other. Setting Plan resolves the plan's generator
 * configuration from its type name, takes the fields and their descriptions from it, and fills
 * both sides of the list. EndPageEdit compares the chosen side with the plan's current columns. If
 * they differ, it deletes every column and creates one column with one layout per field. Both
 * ColumnFields and FieldCaption depend on Plan having been set to an export plan first.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Jalbeno.Core;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.Core.PlanGenerator;
using Jalbeno.Dispo.Forms;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Plan;
using Jalbeno.Framework.Forms.Controls;
using Jalbeno.Order.Forms.Properties;

namespace Jalbeno.Order.Forms.Export
{
    /// <summary>
    /// Settings tab for an export plan: its columns, chosen in order from the fields of the plan's
    /// configuration. Each column exports one field and is headed by the field's name; the columns are
    /// written anew when the page's edits end and the choice has changed.
    /// </summary>
    public class ColumnSettingsPage : UserControl, IPlanSettingsPage
    {
        private ts_DataOrderExportPlan m_plan;
        /// <summary>
        /// Maps each field's name to its description from the generator configuration.
        /// </summary>
        private IDictionary<string, string> m_fieldNames;

        private IContainer components;
        private ctrlDoubleList ctrlColumns;

        public ColumnSettingsPage()
        {
            InitializeComponent();
        }

        public ts_DataPlan Plan
        {
            get { return m_plan; }
            set
            {
                // Any plan that is not an export plan leaves m_plan null, and the lists are not
                // filled.
                m_plan = value as ts_DataOrderExportPlan;
                if (m_plan != null)
                {
                    // The configuration type is named in the plan and resolved from the container;
                    // the cast fails if it does not configure export plans.
                    var configuration = (IPlanGeneratorConfiguration<ts_DataOrderExportPlan>)Dependency.Resolve(Type.GetType(m_plan.PlanGeneratorConfigurationType));
                    m_fieldNames = configuration.GetFieldNames();
                    List<string> columns = ColumnFields();
                    ctrlColumns.SetTargetItems(columns, FieldCaption);
                    // The source side holds only the fields not already used as columns, sorted by
                    // the caption shown.
                    ctrlColumns.SetSourceItems(m_fieldNames.Keys.Where(f => !columns.Contains(f)).OrderBy(FieldCaption), FieldCaption);
                }
            }
        }

        public string Caption { get { return Resources.ColumnSettingsPage_Caption; } }

        /// <summary>
        /// Fixes this page's position among the plan settings pages.
        /// </summary>
        public int Sort { get { return 300; } }

        public string NameIdentifier { get { return "ColumnSettingsPage"; } }

        public bool IsVisible(ts_DataActivityBasedPlanBase plan)
        {
            return true;
        }

        /// <summary>A page never shown has no plan and leaves its columns as they are.</summary>
        public bool EndPageEdit()
        {
            if (m_plan == null)
            {
                return true;
            }
            List<string> fields = ctrlColumns.GetTargetItems<string>().ToList();
            // SequenceEqual is order-sensitive, so reordering counts as a change: columns [A, B]
            // against a choice of [B, A] are rewritten.
            if (fields.SequenceEqual(ColumnFields()))
            {
                return true;
            }
            // The existing columns are all deleted before the new set is written.
            foreach (ts_DataPlanSpalte column in m_plan.PlanCols)
            {
                column.Delete();
            }
            var columns = new ts_DataPlanSpalte_C(ts_evt.aktConnection, m_plan);
            var layouts = new ts_DataPlanLayout_C(ts_evt.aktConnection);
            string error;
            foreach (string field in fields)
            {
                ts_DataPlanSpalte column = columns.GetNew();
                // The field's name also becomes the column heading.
                column.Ueberschrift = field;
                // The method returns false at the first failing save; the columns and layouts
                // saved before it remain.
                if (!column.Save(out error))
                {
                    return false;
                }
                ts_DataPlanLayout layout = layouts.GetNew();
                // The layout is created after its column is saved and points at that column
                // through SpalteID.
                layout.ColumnID = column.SpalteID;
                layout.ContentPath = field;
                if (!layout.Save(out error))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>The field each column of the plan exports (that of its first layout), in their order.</summary>
        private List<string> ColumnFields()
        {
            // A column exports the ContentPath of its first layout. If it has no layout, or that
            // path is null, the column heading counts as the field, so a column headed "Total"
            // without a layout reads as "Total".
            return m_plan.PlanCols.Select(c => c.Layout.Select(l => l.ContentPath).FirstOrDefault() ?? c.Ueberschrift).ToList();
        }

        private string FieldCaption(string field)
        {
            string description;
            // A field with a description that differs from its name reads as "Order number
            // (OrderNo)". Unknown fields, and those with an empty or identical description, show
            // only the field name.
            return m_fieldNames.TryGetValue(field, out description) && !string.IsNullOrEmpty(description) && description != field
                ? string.Format("{0} ({1})", description, field)
                : field;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The list's layout comes from the page's resources rather than from code.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(ColumnSettingsPage));
            ctrlColumns = new ctrlDoubleList();
            SuspendLayout();

            resources.ApplyResources(ctrlColumns, "ctrlColumns");
            ctrlColumns.Name = "ctrlColumns";

            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(ctrlColumns);
            Name = "ColumnSettingsPage";
            ResumeLayout(false);
        }
    }
}
