/*
 * Dialog that shows a read-only export log beside a warning icon and, when a protocol is set, can
 * open that protocol as a report preview.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Jalbeno.Core.Commands;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.Perso.Export;

namespace Jalbeno.Perso.Forms.Export
{
    public partial class frmExportLog : Form
    {
        public frmExportLog()
        {
            InitializeComponent();

            this.pbIcon.Image = SystemIcons.Warning.ToBitmap();
        }

        public string Log
        {
            get
            {
                return this.txtLog.Text;
            }
            set
            {
                this.txtLog.Text = value;
                // Clears any selection and puts the caret at the start of the new text.
                this.txtLog.Select(0, 0);
            }
        }
        /// <summary>
        /// Optional; while it is null the protocol button does nothing.
        /// </summary>
        public WageExportProtocol Protocol
        {
            get;
            set;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Wraps the protocol in a WageExportReport and passes it under the key "report" to the
        /// preview command, run through the resolved command service.
        /// </summary>
        private void btnShowProtocol_Click(object sender, EventArgs e)
        {
            if (this.Protocol != null)
            {
                Export.WageExportReport report = new Export.WageExportReport(this.Protocol);

                string viewKey = "jalbeno.core.showtsdocumentpreview";
                Dictionary<string, object> param = new Dictionary<string, object>();
                param.Add("report", report);

                ICommandService commandService = Dependency.Resolve<ICommandService>();
                commandService.ExecuteCommand(viewKey, param);
            }
        }
    }
}
