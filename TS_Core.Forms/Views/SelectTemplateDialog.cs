using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Plan;
using Jalbeno.Framework.Tools;

namespace Jalbeno.Core.Forms.Views
{
    /// <summary>Lets the user choose the template of a kind of document; a kind with one template needs no choice.</summary>
    public class SelectTemplateDialog : Form
    {
        private readonly ListBox m_lstTemplates = new ListBox { Name = "lstTemplates", Dock = DockStyle.Fill, IntegralHeight = false };

        public SelectTemplateDialog(tsReportType reportType)
            : this(reportType, null)
        {
        }

        /// <summary>The templates of the kind in one of the formats (all formats for none).</summary>
        public SelectTemplateDialog(tsReportType reportType, ts_FileTools.FileFormat?[] fileFormats)
        {
            Text = "Template";
            ClientSize = new Size(360, 280);
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = ShowInTaskbar = false;
            var btnOk = new Button { Text = "OK", DialogResult = DialogResult.OK };
            var btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 34 };
            buttons.Controls.AddRange(new Control[] { btnCancel, btnOk });
            Controls.AddRange(new Control[] { m_lstTemplates, buttons });
            AcceptButton = btnOk;
            CancelButton = btnCancel;
            m_lstTemplates.Items.AddRange(new ts_DataTemplate_C(ts_evt.aktConnection, reportType)
                .Where(t => fileFormats == null || fileFormats.Contains(t.FileFormat)).Cast<object>().ToArray());
            if (m_lstTemplates.Items.Count > 0)
                m_lstTemplates.SelectedIndex = 0;
        }

        public ts_DataTemplate SelectedTemplate
        {
            get { return m_lstTemplates.SelectedItem as ts_DataTemplate; }
        }

        /// <summary>The template the user chooses for documents of the kind (to be saved in the format).</summary>
        public static TemplateDialogResult ShowTemplateSelector(tsReportType reportType, ts_FileTools.FileFormat fileFormat = ts_FileTools.FileFormat.Undefined)
        {
            using (var dialog = new SelectTemplateDialog(reportType))
            {
                if (dialog.m_lstTemplates.Items.Count <= 1)
                    return new TemplateDialogResult { Template = dialog.SelectedTemplate };
                bool ok = dialog.ShowDialog() == DialogResult.OK;
                return new TemplateDialogResult { CanceledByUser = !ok, Template = ok ? dialog.SelectedTemplate : null };
            }
        }

        /// <summary>The template the user chooses among those of the kind in one of the formats; a message when there is none.</summary>
        public static TemplateDialogResult ShowTemplateSelector(tsReportType reportType, ts_FileTools.FileFormat?[] fileFormats)
        {
            using (var dialog = new SelectTemplateDialog(reportType, fileFormats))
            {
                return dialog.Choose();
            }
        }

        /// <summary>As the other, among the templates of the module (and those of no module).</summary>
        public static TemplateDialogResult ShowTemplateSelector(tsReportType reportType, ts_Module module, params ts_FileTools.FileFormat?[] fileFormats)
        {
            using (var dialog = new SelectTemplateDialog(reportType, fileFormats))
            {
                foreach (ts_DataTemplate template in dialog.m_lstTemplates.Items.Cast<ts_DataTemplate>().Where(t => t.Module != ts_Module.Null && (t.Module & module) == 0).ToList())
                    dialog.m_lstTemplates.Items.Remove(template);
                dialog.m_lstTemplates.SelectedIndex = dialog.m_lstTemplates.Items.Count > 0 ? 0 : -1;
                return dialog.Choose();
            }
        }

        /// <summary>The only template, else the one the user chooses; a message when there is none.</summary>
        private TemplateDialogResult Choose()
        {
            if (m_lstTemplates.Items.Count == 0)
                return new TemplateDialogResult(null, false) { Message = new ServiceMessage(Framework.MessageType.Warning, "There is no template for these documents.") };
            if (m_lstTemplates.Items.Count == 1)
                return new TemplateDialogResult(SelectedTemplate, false);
            bool ok = ShowDialog() == DialogResult.OK;
            return new TemplateDialogResult(ok ? SelectedTemplate : null, !ok);
        }
    }
}
