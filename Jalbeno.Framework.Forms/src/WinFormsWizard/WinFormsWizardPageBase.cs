/*
 * Gives wizard pages a base control that stores its predecessor, the owning wizard and two flags.
 * Setting either flag raises StateChanged, which the wizard uses to refresh its buttons.
 * Subclasses override NextPage and the text properties; with the defaults a page has no successor,
 * empty texts and the standard "Next" caption.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Jalbeno.Framework.Forms.WinFormsWizard
{
    /// <summary>The base of the pages of a WinFormsWizard: a control that knows its previous page and its wizard.</summary>
    public class WinFormsWizardPageBase : UserControl, IWizardPage
    {
        private readonly IWizardPage m_previousPage;
        private bool m_nextEnabled = true;
        private bool m_previousEnabled = true;

        /// <summary>For the designer.</summary>
        public WinFormsWizardPageBase() : this(null)
        {
        }

        public WinFormsWizardPageBase(IWizardPage previousPage)
        {
            m_previousPage = previousPage;
            // A page built by its predecessor, for example inside NextPage, knows the wizard
            // before it is shown; ShowPage sets Wizard again anyway.
            if (previousPage != null)
                Wizard = previousPage.Wizard;
        }

        public event EventHandler StateChanged;

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public WinFormsWizard Wizard { get; set; }

        public IWizardPage PreviousPage
        {
            get { return m_previousPage; }
        }

        /// <summary>
        /// A null default makes the page the last one, so Next finishes the wizard with OK.
        /// </summary>
        public virtual IWizardPage NextPage
        {
            get { return null; }
        }

        public virtual string PageCaption
        {
            get { return string.Empty; }
        }

        public virtual string PageDescription
        {
            get { return string.Empty; }
        }

        public virtual string CustomNextCaption
        {
            get { return null; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool NextEnabled
        {
            get { return m_nextEnabled; }
            set
            {
                // StateChanged is raised even when the value does not change; the wizard then
                // simply reads both flags again.
                m_nextEnabled = value;
                OnStateChanged();
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool PreviousEnabled
        {
            // Back stays disabled on a page without a predecessor, whatever PreviousEnabled was
            // set to, so the wizard never shows a null previous page.
            get { return m_previousEnabled && m_previousPage != null; }
            set
            {
                m_previousEnabled = value;
                OnStateChanged();
            }
        }

        private void OnStateChanged()
        {
            if (StateChanged != null)
                StateChanged(this, EventArgs.Empty);
        }
    }
}
