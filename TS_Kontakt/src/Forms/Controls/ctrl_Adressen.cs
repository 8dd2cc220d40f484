/*
 * Shows a person's addresses as one tab per address, each tab holding an address view bound to the
 * entry at the same index in the person's Adressen list. A person is passed in through SetPers or
 * Person, which runs InitFormData; that method may append one unsaved blank address, trims or adds
 * tab pages to match the list, and rebinds every tab. Edits in any view raise PropertyChanged,
 * which removes a deleted address and rebuilds the tabs again. The context menu on the first tab
 * reads and sets the person's PrimFirma choice of primary address, while Save and RejectChanges
 * pass straight to the person.
 */
using System;
using System.Windows.Forms;
using System.Linq;
using Jalbeno.Core;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Personal;

namespace Jalbeno.Kontakt.Forms.Controls
{
    public partial class ctrl_Adressen : UserControl, IPersonControl
    {
        private ts_DataPersonal m_persObject;
        /// <summary>
        /// Same list object as m_persObject.Adressen, set in InitFormData; GetNew reads it, so it
        /// must be set before GetNew runs.
        /// </summary>
        private System.Collections.Generic.IList<ts_DataAddress> m_persAdressen;
        /// <summary>
        /// Created on the first GetNew call and reused for every later blank address.
        /// </summary>
        private ts_DataAddress_C m_adressDAL;
        private readonly IMessageService m_messageService;

        public ctrl_Adressen()
        {
            InitializeComponent();
            // In design mode no service is resolved, so m_messageService stays null there.
            if (DesignUtilities.InDesignMode)
                return;
            m_messageService = Dependency.Resolve<IMessageService>();
        }

        private ts_DataAddress GetNew()
        {
            if (m_adressDAL == null)
                m_adressDAL = new ts_DataAddress_C(ts_evt.aktConnection, -1);

            ts_DataAddress dataObject = m_adressDAL.GetNew();
            dataObject.Parent = m_persObject;
            dataObject.Land = ts_evt.CountryAdr;
            // The first address is named by contact category: an Adressart value below 10 gives
            // the private name, 10 or more the company name.
            if (m_persAdressen.Count == 0)
            {
                // Erste neue Adresse
                dataObject.AdrName = (int)m_persObject.ContactCategory.Adressart < 10 ? ctrl_Adressen_SR.PrivateAddress_Name : ctrl_Adressen_SR.CompanyAddress_Name;
            }
            else
            {
                dataObject.AdrName = ctrl_Adressen_SR.NewAddress_Name;
            }
            // Sort goes one past the highest existing value, e.g. sorts 1 and 3 give 4; an empty
            // list starts at 1.
            if (m_persAdressen.Any())
                dataObject.Sort = m_persAdressen.Max(n => n.Sort) + 1;
            else
                dataObject.Sort = 1;

            // Clearing change tracking keeps the blank placeholder from counting as an unsaved
            // edit.
            dataObject.AcceptChanges();
            dataObject.IsDirty = false;

            return dataObject;
        }

        private void InitFormData()
        {
            if (this.m_persObject == null)
                return;

            m_persAdressen = m_persObject.Adressen;

            // Only a user with the Right permission gets a blank address to fill in.
            if (ts_DataAddress_C.GetPermission() == Jalbeno.DataClasses.Security.SQLRight.Right)
            {
                // A blank is appended only when the list is empty or its last entry is not new, so
                // repeated calls keep at most one trailing new entry.
                if (m_persAdressen.Count == 0 || (m_persAdressen.Count > 0 && !m_persAdressen[m_persAdressen.Count - 1].IsNew))
                {
                    m_persAdressen.Add(GetNew());
                }
            }

            // Pages are matched to entries by count, removing from the end; e.g. 4 pages and 2
            // addresses remove the last 2 pages.
            if (tab_Adressen.TabPages.Count > m_persAdressen.Count)
            {
                // Entfernen der überzähligen Tabpages
                for (int i = tab_Adressen.TabPages.Count, dataRowIndex = m_persAdressen.Count; dataRowIndex < i; dataRowIndex++)
                {
                    tab_Adressen.TabPages.Remove(tab_Adressen.TabPages[tab_Adressen.TabPages.Count - 1]);
                }
            }
            else if (tab_Adressen.TabPages.Count < m_persAdressen.Count)
            {
                // Hinzufügen der fehlenden TabPages
                for (int i = tab_Adressen.TabPages.Count; i < m_persAdressen.Count; i++)
                {
                    // New pages carry a fresh view; their caption is filled in by the loop below.
                    tab_Adressen.TabPages.Add(CreateTabPage());
                }
            }

            // The first control of each page is its view, both on the designer page and on pages
            // from CreateTabPage; binding by index makes tab i show address i.
            for (int i = 0; i < tab_Adressen.TabPages.Count; i++)
            {
                ((AddressViewControl)tab_Adressen.TabPages[i].Controls[0]).Address = m_persAdressen[i];
                tab_Adressen.TabPages[i].Text = m_persAdressen[i].AdrName;
            }
        }

        private TabPage CreateTabPage()
        {
            TabPage tabPage = new TabPage(string.Empty);
            AddressViewControl ctrl = new AddressViewControl
            {
                Dock = DockStyle.Fill,
                Parent = tabPage
            };
            // Hooked to the same handler as the designer view, so edits on any tab rebuild the
            // tabs.
            ctrl.PropertyChanged += addressPreviewControl1_PropertyChanged;
            tabPage.Controls.Add(ctrl);

            return tabPage;
        }

        public void SetPers(ts_DataPersonal person)
        {
            // A null person is ignored, so the control keeps showing the previous person.
            if (person != null)
            {
                m_persObject = person;
                InitFormData();
            }
        }

        public void RejectChanges()
        {
            if (m_persObject != null)
            {
                m_persObject.RejectChanges();
            }
        }

        public void Save()
        {
            string errortext;
            // On failure the person's error text is shown and nothing else happens.
            if (!m_persObject.Save(out errortext))
            {
                m_messageService.ShowError(errortext);
                return;
            }
        }

        public IPersonControl ParentContainer { get; set; }

        public ts_DataPersonal Person
        {
            get
            {
                return m_persObject;
            }
            set
            {
                SetPers(value);
            }
        }

        /// <summary>
        /// PrimFirma codes used here: -1 private, -2 company, 0 automatic. The item toggles on
        /// click, so Checked already holds the new state; unchecking falls back to 0.
        /// </summary>
        private void cMNUPrimPrivat_Click(object sender, EventArgs e)
        {
            if (cMNUPrimPrivat.Checked)
                m_persObject.PrimFirma = -1;
            else
                m_persObject.PrimFirma = 0;
            // Marking the person dirty and then reloading lets its primary address follow the new
            // choice.
            m_persObject.IsDirty = true;

            m_persObject.ReloadprimaereAdresse();
        }

        private void cMNUPrimFirma_Click(object sender, EventArgs e)
        {
            if (cMNUPrimFirma.Checked)
            {
                m_persObject.PrimFirma = -2;

                // The tooltip is non-empty only when Opening found no company or no company
                // address, so choosing this item shows that warning.
                if (cMNUPrimFirma.ToolTipText != string.Empty)
                    m_messageService.ShowInformation(cMNUPrimFirma.ToolTipText);
            }
            else
                m_persObject.PrimFirma = 0;
            m_persObject.IsDirty = true;

            m_persObject.ReloadprimaereAdresse();
        }

        private void cMNUPrimAuto_Click(object sender, EventArgs e)
        {
            // This item does not toggle on click, so every click sets automatic.
            m_persObject.PrimFirma = 0;
            m_persObject.IsDirty = true;

            m_persObject.ReloadprimaereAdresse();
        }

        private void cMNUAdress_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            int i = tab_Adressen.SelectedIndex;

            // The primary-address submenu appears only while the first tab is selected; the
            // private caption names the first address.
            if (i == 0)
            {
                cMNUPrimPrivat.Text = String.Format(ctrl_Adressen_SR.SetPrimaryAddressToPrivate_Caption, m_persObject.Adressen[0].AdrName);

                // When any parent contact has the Employee relation, the company captions use the
                // Parent of the first ParentKontakt entry.
                if (m_persObject.ParentKontakt.Any(a => a.ArtOfRelation == ts_DataPersAgentur.eKontaktart.Employee))
                {
                    var values = m_persObject.ParentKontakt.Select(a => a.Parent).ToArray();

                    // If that company has no primary address, the company caption carries a
                    // warning and the automatic caption names the person's first address.
                    if (values[0].PrimaerAdresse == null)
                    {
                        cMNUPrimFirma.Text = String.Format(ctrl_Adressen_SR.SetPrimaryAddressToCompany_Caption, String.Format(ctrl_Adressen_SR.CompanyHasNoAddress_Warning, values[0].Suchname));
                        cMNUPrimFirma.ToolTipText = String.Format(ctrl_Adressen_SR.CompanyHasNoAddress_ToolTip, values[0].Suchname, values[0].Suchname);
                        cMNUPrimAuto.Text = String.Format(ctrl_Adressen_SR.SetPrimaryAddressToAutomatic_Caption, m_persObject.Adressen[0].AdrName);
                    }
                    else
                    {
                        cMNUPrimFirma.Text = String.Format(ctrl_Adressen_SR.SetPrimaryAddressToCompany_Caption, values[0].Suchname);
                        cMNUPrimFirma.ToolTipText = string.Empty;
                        cMNUPrimAuto.Text = String.Format(ctrl_Adressen_SR.SetPrimaryAddressToAutomatic_Caption, values[0].Suchname);
                    }
                }
                else
                {
                    cMNUPrimFirma.Text = String.Format(ctrl_Adressen_SR.SetPrimaryAddressToCompany_Caption, ctrl_Adressen_SR.NoCompanyAsParent_Warning);
                    cMNUPrimFirma.ToolTipText = ctrl_Adressen_SR.NoCompanyAsParent_ToolTip;
                    cMNUPrimAuto.Text = String.Format(ctrl_Adressen_SR.SetPrimaryAddressToAutomatic_Caption, m_persObject.Adressen[0].AdrName);
                }

                // Check marks are rebuilt from PrimFirma each time the menu opens, so the toggling
                // items start from the person's stored choice; the header repeats the active
                // item's caption.
                if (m_persObject.PrimFirma == -1)
                {
                    cMNUPrim.Text = String.Format(ctrl_Adressen_SR.PrimaryAddressInfo_Caption, cMNUPrimPrivat.Text);
                    cMNUPrimPrivat.Checked = true;
                    cMNUPrimFirma.Checked = false;
                    cMNUPrimAuto.Checked = false;
                }
                else if (m_persObject.PrimFirma == -2)
                {
                    cMNUPrim.Text = String.Format(ctrl_Adressen_SR.PrimaryAddressInfo_Caption, cMNUPrimFirma.Text);
                    cMNUPrimPrivat.Checked = false;
                    cMNUPrimFirma.Checked = true;
                    cMNUPrimAuto.Checked = false;
                }
                else
                {
                    cMNUPrim.Text = String.Format(ctrl_Adressen_SR.PrimaryAddressInfo_Caption, cMNUPrimAuto.Text);
                    cMNUPrimPrivat.Checked = false;
                    cMNUPrimFirma.Checked = false;
                    cMNUPrimAuto.Checked = true;
                }
                cMNUPrim.Visible = true;
            }
            else
                cMNUPrim.Visible = false;
        }

        private void addressPreviewControl1_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // The address is taken from the selected tab, not from sender.
            var address = ((AddressViewControl) tab_Adressen.TabPages[tab_Adressen.SelectedIndex].Controls[0]).Address;

            // A deleted address leaves the list before the rebuild, so its tab disappears;
            // InitFormData also refreshes tab captions and may append a new blank.
            if (address.IsDeleted)
                m_persObject.Adressen.Remove(address);

            InitFormData();
        }
    }
}
