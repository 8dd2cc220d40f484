using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Jalbeno.Framework.Forms.Controls;

namespace Jalbeno.Framework.Forms
{
    /// <summary>
    /// Lets the user move items between two lists (e.g. the hidden and the shown columns); TargetList
    /// is the second list as it is when the dialog closes. With requireTarget the dialog cannot be
    /// closed with OK while the second list is empty.
    /// </summary>
    public class frmDoubleListSettings<T> : Form
    {
        private readonly ctrlDoubleList m_lists = new ctrlDoubleList { Dock = DockStyle.Fill };
        private readonly Label m_description = new Label { Dock = DockStyle.Top, AutoSize = true, Padding = new Padding(4) };
        private readonly Label m_caption = new Label { Dock = DockStyle.Top, AutoSize = true, Padding = new Padding(4) };

        public frmDoubleListSettings(IEnumerable<T> source, Func<T, string> sourceText, IEnumerable<T> target, Func<T, string> targetText, bool requireTarget)
        {
            Size = new Size(560, 440);
            StartPosition = FormStartPosition.CenterParent;
            m_lists.SetSourceItems(source, sourceText);
            m_lists.SetTargetItems(target, targetText);
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true, FlowDirection = FlowDirection.RightToLeft };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            var ok = new Button { Text = "OK" };
            ok.Click += (sender, e) =>
            {
                if (!requireTarget || TargetList.Any())
                    DialogResult = DialogResult.OK;
            };
            buttons.Controls.AddRange(new Control[] { cancel, ok });
            Controls.Add(m_lists);
            Controls.Add(m_description);
            Controls.Add(m_caption);
            m_caption.Font = new Font(Font, FontStyle.Bold);
            Controls.Add(buttons);
            AcceptButton = ok;
            CancelButton = cancel;
        }

        /// <summary>The heading of the dialog.</summary>
        public string Caption
        {
            get { return m_caption.Text; }
            set { m_caption.Text = value; }
        }

        public string Description
        {
            get { return m_description.Text; }
            set { m_description.Text = value; }
        }

        public bool HideSortButtions
        {
            get { return m_lists.HideSortButtions; }
            set { m_lists.HideSortButtions = value; }
        }

        /// <summary>The items of the second list.</summary>
        public IList<T> TargetList
        {
            get { return m_lists.GetTargetItems<T>().ToList(); }
        }
    }
}
