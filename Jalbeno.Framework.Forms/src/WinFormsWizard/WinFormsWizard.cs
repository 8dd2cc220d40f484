/*
 * Hosts one page at a time in a fixed dialog layout with caption, description, page area and a
 * button bar. ShowPage is the only path by which a page is shown: it hands the page a back
 * reference to the wizard, subscribes to the page's StateChanged and copies the page's texts and
 * flags into the dialog. Next and Previous follow the pages' own NextPage and PreviousPage links,
 * so the page chain alone decides the order. The start page must not be null, because ShowPage
 * uses it at once.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Jalbeno.Framework.Forms.WinFormsWizard
{
    /// <summary>
    /// A dialog leading through pages: the page's caption and description above it, "Back", "Next" and "Cancel" below.
    /// "Next" shows the page's NextPage; on a page without one it finishes the wizard (DialogResult OK).
    /// </summary>
    public class WinFormsWizard : Form
    {
        private readonly Label m_caption = new Label { Dock = DockStyle.Top, Height = 24, Font = new Font(SystemFonts.DefaultFont, FontStyle.Bold) };
        private readonly Label m_description = new Label { Dock = DockStyle.Top, Height = 36 };
        private readonly Panel m_pageArea = new Panel { Dock = DockStyle.Fill };
        private readonly FlowLayoutPanel m_buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 34, FlowDirection = FlowDirection.RightToLeft };
        private readonly Button m_cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
        private readonly Button m_next = new Button { Text = "Next" };
        private readonly Button m_previous = new Button { Text = "Back" };
        private IWizardPage m_currentPage;

        public WinFormsWizard(IWizardPage startPage)
        {
            Width = 600;
            StartPosition = FormStartPosition.CenterParent;
            // With RightToLeft flow the first added control sits rightmost, so the bar reads Back,
            // Next, Cancel from left to right.
            m_buttons.Controls.AddRange(new Control[] { m_cancel, m_next, m_previous });
            // Docking is laid out from the last added control to the first. The buttons take the
            // bottom, the caption takes the top, the description takes the band below it and the
            // page area fills the rest, so changing this order moves the bands.
            Controls.Add(m_pageArea);
            Controls.Add(m_description);
            Controls.Add(m_caption);
            Controls.Add(m_buttons);
            // Escape clicks Cancel, and Cancel's DialogResult closes a modal dialog with Cancel
            // without any handler.
            CancelButton = m_cancel;
            m_next.Click += (sender, e) => Next();
            m_previous.Click += (sender, e) => Previous();
            ShowPage(startPage);
        }

        /// <summary>The page shown.</summary>
        public IWizardPage CurrentPage
        {
            get { return m_currentPage; }
        }

        /// <summary>Goes to the next page, or finishes the wizard on the last.</summary>
        public void Next()
        {
            // Next is public and can be called without the button, so the page's flag is checked
            // again here.
            if (!m_currentPage.NextEnabled)
                return;
            IWizardPage next = m_currentPage.NextPage;
            // A page without a successor is the last one, so Next closes the dialog with OK
            // instead of showing a page.
            if (next == null)
            {
                DialogResult = DialogResult.OK;
                Close();
                return;
            }
            ShowPage(next);
        }

        /// <summary>Returns to the previous page.</summary>
        public void Previous()
        {
            if (m_currentPage.PreviousEnabled)
                ShowPage(m_currentPage.PreviousPage);
        }

        private void ShowPage(IWizardPage page)
        {
            // The old page is unsubscribed first, so its later state changes cannot toggle the
            // buttons of the page now shown.
            if (m_currentPage != null)
                m_currentPage.StateChanged -= Page_StateChanged;
            m_currentPage = page;
            page.Wizard = this;
            page.StateChanged += Page_StateChanged;
            m_pageArea.Controls.Clear();
            // Every page must be a Control; any other IWizardPage throws an InvalidCastException
            // here, after the page's Wizard and handler are already set.
            var control = (Control)page;
            control.Dock = DockStyle.Fill;
            m_pageArea.Controls.Add(control);
            m_caption.Text = page.PageCaption;
            m_description.Text = page.PageDescription;
            // A null caption restores "Next", so a custom caption from an earlier page does not
            // carry over.
            m_next.Text = page.CustomNextCaption ?? "Next";
            UpdateButtons();
        }

        private void Page_StateChanged(object sender, EventArgs e)
        {
            UpdateButtons();
        }

        private void UpdateButtons()
        {
            m_next.Enabled = m_currentPage.NextEnabled;
            m_previous.Enabled = m_currentPage.PreviousEnabled;
        }
    }
}
