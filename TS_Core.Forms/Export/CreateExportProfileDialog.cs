/*
 * A dialog asking for a profile name and one export provider. Setting DialogController fills the
 * texts and the sorted provider list. Name and selection changes both run UpdateOk, which keeps OK
 * disabled until both are given. The caller reads Provider and ProfileName after OK.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Jalbeno.Core.Export;

namespace Jalbeno.Core.Forms.Export
{
    /// <summary>
    /// Asks for the name of a new export profile and the export provider it uses; the providers
    /// and texts come from the <see cref="DialogController"/>. OK needs a name and a provider.
    /// </summary>
    public class CreateExportProfileDialog : Form
    {
        private readonly Label m_lblCaption = new Label { Dock = DockStyle.Top, Height = 24, Font = new Font(SystemFonts.DefaultFont, FontStyle.Bold), Text = "New export profile" };
        private readonly Label m_lblDescription = new Label { Dock = DockStyle.Top, Height = 36 };
        private readonly TextBox m_txtName = new TextBox { Dock = DockStyle.Top };
        private readonly ListBox m_lstProvider = new ListBox { Dock = DockStyle.Fill, IntegralHeight = false, FormattingEnabled = true };
        /// <summary>
        /// OK starts disabled, and UpdateOk enables it once a provider is selected and the trimmed
        /// name is not empty.
        /// </summary>
        private readonly Button m_btnOk = new Button { Text = "OK", DialogResult = DialogResult.OK, Enabled = false };
        private ICreateExportProfileDialogController m_controller;

        public CreateExportProfileDialog()
        {
            Text = "New export profile";
            ClientSize = new Size(420, 360);
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = ShowInTaskbar = false;
            var btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 34 };
            buttons.Controls.AddRange(new Control[] { btnCancel, m_btnOk });
            // The items are the providers themselves; Format only changes the text shown for each.
            m_lstProvider.Format += (s, e) => e.Value = ((IExportProvider)e.ListItem).GetFullVersionedName();
            m_lstProvider.SelectedIndexChanged += (s, e) => UpdateOk();
            m_txtName.TextChanged += (s, e) => UpdateOk();
            // Docking starts from the last added control: the buttons take the bottom, then
            // caption, description and name stack from the top, and the provider list fills the
            // rest.
            Controls.AddRange(new Control[] { m_lstProvider, m_txtName, m_lblDescription, m_lblCaption, buttons });
            AcceptButton = m_btnOk;
            CancelButton = btnCancel;
        }

        public ICreateExportProfileDialogController DialogController
        {
            get { return m_controller; }
            set
            {
                // value must not be null, since its texts are read at once; a null text keeps the
                // current one.
                m_controller = value;
                Text = value.DialogCaption ?? Text;
                m_lblCaption.Text = value.CaptionText ?? m_lblCaption.Text;
                m_lblDescription.Text = value.DescriptionText ?? m_lblDescription.Text;
                m_lstProvider.Items.Clear();
                // Clearing drops any earlier selection; the providers are sorted by their
                // versioned name.
                m_lstProvider.Items.AddRange(value.GetAvailableProvider().OrderBy(p => p.GetFullVersionedName()).Cast<object>().ToArray());
            }
        }

        public IExportProvider Provider
        {
            get { return m_lstProvider.SelectedItem as IExportProvider; }
        }

        public string ProfileName
        {
            // The name is trimmed, so a name of only spaces counts as empty.
            get { return m_txtName.Text.Trim(); }
        }

        private void UpdateOk()
        {
            m_btnOk.Enabled = Provider != null && ProfileName.Length > 0;
        }
    }
}
