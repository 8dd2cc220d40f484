using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Perso;

namespace Jalbeno.Core.Forms
{
    /// <summary>Chooses a department of a module (of the user's groups) and, among its work areas, the ticked ones.</summary>
    public class DepartmentAndWorkAreasSelectorControl : UserControl
    {
        private readonly ComboBox cboDepartment = new ComboBox { Dock = DockStyle.Top, DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly CheckedListBox clbWorkAreas = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true, IntegralHeight = false };

        public DepartmentAndWorkAreasSelectorControl()
        {
            Controls.Add(clbWorkAreas);
            Controls.Add(cboDepartment);
            cboDepartment.SelectedIndexChanged += (s, e) => FillWorkAreas();
        }

        /// <summary>Offers the departments of the module the user belongs to; the first is chosen.</summary>
        public void LoadData(ts_Module module)
        {
            cboDepartment.Items.Clear();
            cboDepartment.Items.AddRange(new ts_DataDienstplanArten_C(ts_evt.aktConnection, true, module).Cast<object>().ToArray());
            if (cboDepartment.Items.Count > 0)
                cboDepartment.SelectedIndex = 0;
        }

        public ts_DataDienstplanArten SelectedDepartment
        {
            get { return cboDepartment.SelectedItem as ts_DataDienstplanArten; }
        }

        /// <summary>The ticked work areas of the department.</summary>
        public IList<ts_DataArbeitsbereich> CheckedWorkAreas
        {
            get { return clbWorkAreas.CheckedItems.Cast<ts_DataArbeitsbereich>().ToList(); }
        }

        private void FillWorkAreas()
        {
            clbWorkAreas.Items.Clear();
            if (SelectedDepartment == null)
                return;
            foreach (ts_DataArbeitsbereich workArea in SelectedDepartment.Arbeitsbereiche)
                clbWorkAreas.Items.Add(workArea, true);
        }
    }
}
