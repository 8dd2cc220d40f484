/*
 * Shows and edits the qualifications linked to a role, in a grid. Setting Role clears the cached
 * qualification list, binds the grid to the role's Qualifications and sets edit mode from the
 * qualification permission and the role's lock state. The lookup column and new rows both draw on
 * cached qualifications whose category module is flagged with the role owner group's module. The
 * constructor runs InitializeComponent first, because that is where the grid InitializeGrid
 * configures is created.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using Jalbeno.Chor.Properties;
using Jalbeno.Core;
using Jalbeno.Core.Forms;
using Jalbeno.Core.Forms.Grid;
using Jalbeno.Core.Interfaces;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Personal;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Security;
using Jalbeno.Framework.Annotations;

namespace Jalbeno.Chor.Forms
{
    public class ctrlRoleQualification : UserControl, IRoleExtendingInformationPage
    {
        private ts_DataBesetzungStd m_role;
        /// <summary>
        /// Filled on first lookup request and reset to null whenever Role changes, so each role
        /// gets a list filtered for its own module.
        /// </summary>
        private IList<ts_DataQualification> m_qualifications;

        private readonly IMessageService m_messageService;
        private SQLRight m_qualificationRight;

        private IContainer components;
        private ctrlDataClassGrid dcgQualifications;

        public ctrlRoleQualification(IMessageService messageService)
        {
            InitializeComponent();

            m_messageService = messageService;
            InitializeGrid();
        }

        private void InitializeGrid()
        {
            dcgQualifications.EnableCursor = true;
            dcgQualifications.ExtendLastColumn = false;
            dcgQualifications.IsMenuVisible = true;
            dcgQualifications.EnableSmartSave = true;

            // The permission is read once, at construction, and reused by every later SetEditMode
            // call.
            m_qualificationRight = ts_DataQualification_C.GetPermission();

            dcgQualifications.Columns.Add(new LookupGridColumn("Qualification", Resources.ctrlRoleQualification_QualificationHeader, typeof(ts_DataQualification), 90, new GridColumnLookupConfiguration
            {
                DisplayMember = "Name",
                DynamicDataSource = GetQualificationDataSource
            }));
        }

        private object GetQualificationDataSource(object data)
        {
            // Role must already be set, since the filter reads its owner group's module.
            return m_qualifications ?? (m_qualifications = ts_evt.BasicCache.GetData_C<ts_DataQualification_C>(ts_BasicData.Qualifications).Where(q => q.QualificationCategory.Module.IsFlaggedWith(Role.OwnerGroup.Modul)).ToList());
        }

        /// <summary>
        /// Gets or sets the role.
        /// </summary>
        /// <value>
        /// The role.
        /// </value>
        [NotNull]
        public ts_DataBesetzungStd Role
        {
            get { return m_role; }
            set
            {
                // Assigning the role that is already held does nothing, so the grid is not rebound
                // and the cached list is kept.
                if(m_role != value)
                {
                    // Cleared before loading so the lookup column recomputes its list for the new
                    // role's module.
                    m_qualifications = null;
                    m_role = value;
                    LoadData(m_role);
                }
            }
        }

        public ts_DataSpielzeit Season { get; set; }

        /// <summary>
        /// Reads Role, so it needs a role to be set first.
        /// </summary>
        public bool HasRoleWriteRight { get { return !Role.IsLocked; } }

        private void LoadData(ts_DataBesetzungStd role)
        {
            dcgQualifications.DataSource = m_role.Qualifications;
            SetEditMode();
        }

        public string Caption { get { return Resources.ctrlRoleQualification_CaptionQualifikationen; } }

        public Image Image { get { return null; } }

        public int OrderIndex { get { return 130; } }

        private void dcgQualifications_AddingNew(object sender, AddingNewEventArgs e)
        {
            var role = new ts_DataQualification_Role_C(ts_evt.aktConnection, -1).GetNew();
            role.RoleId = Role.Rolleid;
            // A new link takes the current role's id and defaults to the first matching
            // qualification, or null when none match.
            role.Qualification = ts_evt.BasicCache.GetData_C<ts_DataQualification_C>(ts_BasicData.Qualifications).FirstOrDefault(n => n.QualificationCategory.Module.IsFlaggedWith(Role.OwnerGroup.Modul));
            e.NewObject = role;
        }

        private void SetEditMode()
        {
            // Editing, adding and deleting are all enabled only with at least Edit permission on
            // an unlocked role; a locked role makes the grid read-only whatever the permission.
            var enable = m_qualificationRight >= SQLRight.Edit && HasRoleWriteRight;
            dcgQualifications.AllowAddNew = enable;
            dcgQualifications.AllowDelete = enable;
            dcgQualifications.AllowEditing = enable;
            dcgQualifications.HeaderStrip.Enabled = enable;
        }

        private void dcgQualifications_SelectedDataChanged(object sender, EventArgs e)
        {
            var roleQ = dcgQualifications.Current as ts_DataQualification_Role;
            if (roleQ != null)
            {
                // The delete prompt is formatted with the selected qualification's name; with no
                // qualification, null is passed to Format.
                dcgQualifications.DeleteQuestion = string.Format(Resources.ctrlRoleQualification_DeleteQuestion, roleQ.Qualification != null ? roleQ.Qualification.Name : null);
            }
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
        /// Several grid settings made here are overridden by InitializeGrid, which runs afterwards.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.dcgQualifications = new ctrlDataClassGrid();
            ((ISupportInitialize)this.dcgQualifications).BeginInit();
            this.SuspendLayout();
            // 
            // dcgQualifications
            // 
            this.dcgQualifications.AllowDelete = true;
            this.dcgQualifications.AllowResizing = AllowResizingEnum.Columns;
            this.dcgQualifications.DeleteQuestion = null;
            this.dcgQualifications.Dock = DockStyle.Fill;
            this.dcgQualifications.EnableCursor = false;
            this.dcgQualifications.EnableDefaultCancelDialog = false;
            this.dcgQualifications.EnableSmartSave = false;
            this.dcgQualifications.Location = new Point(0, 0);
            this.dcgQualifications.IsMenuVisible = false;
            this.dcgQualifications.Name = "dcgQualifications";
            this.dcgQualifications.ShowButtons = ShowButtonsEnum.Always;
            this.dcgQualifications.Size = new Size(536, 407);
            this.dcgQualifications.TabIndex = 0;
            this.dcgQualifications.SelectedDataChanged += new EventHandler(this.dcgQualifications_SelectedDataChanged);
            this.dcgQualifications.AddingNew += new AddingNewEventHandler(this.dcgQualifications_AddingNew);
            // 
            // ctrlRoleQualification
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.dcgQualifications);
            this.Name = "ctrlRoleQualification";
            this.Size = new Size(536, 407);
            ((ISupportInitialize)this.dcgQualifications).EndInit();
            this.ResumeLayout(false);
        }
    }
}
