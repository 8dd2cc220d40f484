/*
 * Shows one employee record on tab pages supplied by dependency resolution, next to an address
 * filter panel that is used to pick the person. Each tab hosts an IPersonTabControl. The form
 * hands the current person only to the selected tab, on load and on tab selection, and it saves
 * that tab on deselection, before a person change and on close. Picking an entry in the filter
 * loads the person by PersNr. The filter's display filter, tree filter and node are read from user
 * settings in the constructor and written back in CloseView. Configure can hide the search panel,
 * preset a person and select a tab by control type name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using Jalbeno.Core;
using Jalbeno.Core.Commands;
using Jalbeno.Core.Forms;
using Jalbeno.Core.Forms.Regions;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework;
using Jalbeno.Framework.Annotations;
using Jalbeno.Framework.Extensions;
using Jalbeno.Kontakt.Commands;
using Jalbeno.Kontakt.Forms.Controls;
using Jalbeno.Kontakt.Forms2;

namespace Jalbeno.Kontakt.Forms
{
    [ViewInfo(Name = "Mitarbeiter", Id = "Jalbeno.Kontakt.Forms.frmPersDetail")]
    public partial class frmPersDetail : ViewBase, IPersonControl, IConfigurable<IViewConfiguration>
    {
        /// <summary>
        /// Every lookup goes through tcPages.SelectedTab, so every page added to tcPages must also
        /// be registered here.
        /// </summary>
        private readonly Dictionary<TabPage, IPersonTabControl> m_personControls = new Dictionary<TabPage, IPersonTabControl>();

        /// <summary>
        /// Image indexes count only controls that have an image: if the second control has none,
        /// the third control gets index 1.
        /// </summary>
        private readonly ImageList m_imageList = new ImageList();
        
        private readonly IMessageService m_messageService;

        private ts_DataPersonal m_person;
        
        public frmPersDetail()
        {
            InitializeComponent();

            // In the designer, the settings and the dependency resolution are skipped, and
            // m_messageService stays unset.
            if (DesignUtilities.InDesignMode)
            {
                return;
            }

            // The section and key names here must match the ones CloseView writes.
            ctrlAdressfilter1.ActiveDisplayFilter = ts_DataSetting_C.GetUserSetting("Addressfiler", "ActiveDisplayFilter", Addressfilter.DisplayFilter.Contact);
            ctrlAdressfilter1.ActiveTreeFilter = ts_DataSetting_C.GetUserSetting("Addressfiler", "ActiveTreeFilter", ctrlAddressfilter.TreeFilter.All);

            ctrlAdressfilter1.ActiveNode = ts_DataSetting_C.GetUserSetting("Addressfiler", "ActiveNode", String.Empty);
            m_messageService = Dependency.Resolve<IMessageService>();

            this.InitializePages();
            Caption = frmPersDetail_SR.EmployeeContacts_Caption;
        }

        private void InitializePages()
        {
            // Only controls with read permission become tabs, ordered by Sort.
            IEnumerable<IPersonTabControl> contacts = Dependency.ResolveAll<IPersonTabControl>()
                .Where(n => n.HasReadPermission).OrderBy(p => p.Sort);
            tcPages.ImageList = m_imageList;
            int i = 0;

            foreach (var contact in contacts)
            {
                var page = new TabPage(contact.Caption) {UseVisualStyleBackColor = true};

                if (contact.Image != null)
                {
                    m_imageList.Images.Add(contact.Image);
                    page.ImageIndex = i;
                    i++;
                }

                // Each resolved IPersonTabControl is cast to Control, so each one must derive from
                // Control.
                var control = (Control)contact;
                control.Dock = DockStyle.Fill;
                control.Parent = page;
                contact.ParentContainer = this;
                m_personControls.Add(page, contact);
                
                page.BackColor = BackColor;

                tcPages.TabPages.Add(page);

                // Only ctrl_PersStamm pages are wired to CurrentChanged, which lets that tab
                // change the form's person.
                var ctrl = contact as ctrl_PersStamm;
                if (ctrl != null)
                {
                    ctrl.CurrentChanged += this.frmPersDetail_CurrentChanged;
                }
            }
        }

        private void frmPersDetail_CurrentChanged(object sender, EventArgs e)
        {
            // SetPers saves the previous person first. If the search panel is hidden and the tab
            // reports no person, the view closes; otherwise the filter reloads.
            this.SetPers(this.m_personControls[this.tcPages.SelectedTab].Person);

            if (this.splitContainer1.Panel2Collapsed && this.m_person == null)
            {
                this.Close(false);
                return;
            }
            this.ctrlAdressfilter1.LoadData();
        }

        private IPersonTabControl CurrentPersonControl
        {
            get
            {
                // Null when there is no tab, for example when no control had read permission.
                if (this.tcPages.SelectedTab == null)
                {
                    return null;
                }

                return this.m_personControls[this.tcPages.SelectedTab];
            }
        }

        private bool HideSearch
        {
            get
            {
                return this.splitContainer1.Panel2Collapsed;
            }

            // The filter is hidden as well as collapsed, so it cannot take focus.
            set
            {
                this.ctrlAdressfilter1.Visible = !value;
                this.splitContainer1.Panel2Collapsed = value;
            }
        }

        public IPersonControl ParentContainer
        {
            get;
            set;
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            // Pushes the current person, possibly null, into the tab that is selected at load.
            this.SetTabData();
            if (!this.splitContainer1.Panel2Collapsed)
            {
                this.ctrlAdressfilter1.Focus();
            }
        }

        public ts_DataPersonal Person
        {
            get
            {
                return m_person;
            }

            set
            {
                this.SetPers(value);
            }
        }

        private void SetPers([CanBeNull]  ts_DataPersonal person)
        {
            // Saving before the switch commits the selected tab's edits for the outgoing person. A
            // null person leaves the caption and the tabs unchanged.
            if (m_person != null)
            {
                this.Save();
            }

            m_person = person;

            if (m_person == null)
            {
                return;
            }

            Caption = frmPersDetail_SR.Contact_Caption.Add(m_person.Suchname, ": ");
            SetTabData();
        }

        private void SetTabData()
        {
            this.tcPages.Visible = true;
            if (this.CurrentPersonControl == null)
            {
                return;
            }

            // The selected tab is only reassigned when it shows a different person or when the
            // person is null.
            if (this.CurrentPersonControl.Person != this.m_person || this.m_person == null)
            {
                this.CurrentPersonControl.Person = this.m_person;
            }
        }

        public void RejectChanges()
        {
            m_person.RejectChanges();
        }

        public void Save()
        {
            if (m_person != null)
            {
                try
                {
                    // Only the selected tab is saved. Errors are shown to the user rather than
                    // rethrown, so tab switches and closing go on.
                    this.m_personControls[this.tcPages.SelectedTab].Save();
                }
                catch (Exception ex)
                {
                    m_messageService.ShowError(ex);
                }
            }
        }

        public override Image IconImage
        {
            get
            {
                return ImageResources.PersonsRegister;
            }
        }


        [Localizable(false)]
        private void frmPersDetail_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            Help.ShowHelp(this, "jalbeno.chm", this.Name + ".htm");
        }

        private void ctrlAdressfilter1_AdressDataChanged(object sender, EventArgs e)
        {
            // Looks the person up by PersNr; if none is found, FirstOrDefault gives null.
            this.SetPers(new ts_DataPersonal_C(ts_evt.aktConnection, ctrlAdressfilter1.Data.PersNr).FirstOrDefault());
        }

        private void tcPages_Selected(object sender, TabControlEventArgs e)
        {
            SetTabData();
        }

        /// <summary>
        /// Deselected fires before Selected, so the old tab saves before the new tab receives the
        /// person.
        /// </summary>
        private void tcPages_Deselected(object sender, TabControlEventArgs e)
        {
            this.Save();
        }

        private void frmPersDetail_Shown(object sender, EventArgs e)
        {
            this.ctrlAdressfilter1.Focus();
        }

        public void Configure(IViewConfiguration configuration)
        {
            object value;
            // The search panel is hidden unless the configuration sets "showsearch" to true.
            bool hide = true;
            if (configuration.PropertyBag.TryGetValue("showsearch", out value))
            {
               hide = !(bool)value; 
            }

            HideSearch = hide;
            
            if (configuration.PropertyBag.TryGetValue("person", out value))
            {
                Person = (ts_DataPersonal)value;
            }

            if (configuration.PropertyBag.TryGetValue("TabPage", out value))
            {
                var tab = (string)value;
                // Matches on the runtime type name of the control, e.g. "ctrl_PersStamm". When
                // nothing matches, the selected tab is left unchanged.
                var pageControl = this.m_personControls.FirstOrDefault(n => n.Value.GetType().Name == tab);

                if (!pageControl.IsEmpty())
                {
                    this.tcPages.SelectedTab = pageControl.Key;
                }
            }

        }

        public override bool CloseView(bool force)
        {
            // Saves, stores the filter state for the next constructor call, and always allows
            // closing.
            this.Save();
            ts_DataSetting_C.SetUserSetting("Addressfiler", "ActiveDisplayFilter", this.ctrlAdressfilter1.ActiveDisplayFilter);
            ts_DataSetting_C.SetUserSetting("Addressfiler", "ActiveTreeFilter", this.ctrlAdressfilter1.ActiveTreeFilter);
            ts_DataSetting_C.SetUserSetting("Addressfiler", "ActiveNode", this.ctrlAdressfilter1.ActiveNode);
            return true;
        }

        protected override void ProcessShortCutDown(ShortCutEventArgs e)
        {
            // Shortcuts go only to the selected tab's control, and only when it implements
            // IKeyEvents.
            var ctrl = this.CurrentPersonControl as Core.Forms.Interfaces.IKeyEvents;
            if (ctrl != null)
            {
                ctrl.ProcessShortCutDown(e);
            }
        }
    }
}
