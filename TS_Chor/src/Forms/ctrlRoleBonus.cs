/*
 * A grid page bound to a role's Bonuses list, with a bonus-type lookup column and an amount
 * column. Setting Role rebinds the grid and switches editing on or off. New rows come from the
 * role's own list, so they belong to it from the start. The lookup list is rebuilt from the basic
 * cache every time it is requested, filtered to the module of the role's owner group.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Jalbeno.Core.Forms;
using Jalbeno.Core.Forms.Grid;
using Jalbeno.Core.Interfaces;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Perso;

namespace Jalbeno.Chor.Forms
{
    /// <summary>The role details page of the bonuses a role carries: each bonus type of the role's module with its amount, saved as it is edited.</summary>
    public class ctrlRoleBonus : UserControl, IRoleExtendingInformationPage
    {
        private ts_DataBesetzungStd m_role;
        private ctrlDataClassGrid dcgBonuses;

        public ctrlRoleBonus()
        {
            InitializeComponent();
            dcgBonuses.Columns.Add(new LookupGridColumn("Bonus", "Bonus", typeof(ts_DataZulagen), 150, new GridColumnLookupConfiguration
            {
                DisplayMember = "Name",
                DynamicDataSource = data => ModuleBonuses().ToList()
            }));
            dcgBonuses.Columns.Add(new GridColumn("BonusValue", "Amount", typeof(double), 90));
        }

        public ts_DataBesetzungStd Role
        {
            get { return m_role; }
            set
            {
                // Assigning the same role again keeps the current grid binding untouched.
                if (m_role == value)
                    return;
                m_role = value;
                // A null Role clears the grid.
                dcgBonuses.DataSource = m_role == null ? null : m_role.Bonuses;
                // A locked role shows its bonuses but takes no edits.
                var enable = m_role != null && !m_role.IsLocked;
                dcgBonuses.AllowAddNew = enable;
                dcgBonuses.AllowDelete = enable;
                dcgBonuses.AllowEditing = enable;
            }
        }

        public ts_DataSpielzeit Season { get; set; }

        public string Caption { get { return "Bonuses"; } }

        public Image Image { get { return null; } }

        public int OrderIndex { get { return 140; } }

        /// <summary>The bonus types of the role owner group's module.</summary>
        private IEnumerable<ts_DataZulagen> ModuleBonuses()
        {
            // Role and its OwnerGroup are dereferenced here, so this must run while a role is
            // bound; adding rows is switched off while Role is null.
            return ts_evt.BasicCache.GetData_C<ts_DataZulagen_C>(ts_BasicData.patBonusTypes).Where(b => b.Module.IsFlaggedWith(Role.OwnerGroup.Modul));
        }

        private void dcgBonuses_AddingNew(object sender, AddingNewEventArgs e)
        {
            var bonus = Role.Bonuses.GetNew();
            // Setting RoleId ties the new bonus to the role being edited.
            bonus.RoleId = Role.Rolleid;
            // The default is the module's first bonus type, or null if the module has none.
            bonus.Bonus = ModuleBonuses().FirstOrDefault();
            e.NewObject = bonus;
        }

        private void InitializeComponent()
        {
            this.dcgBonuses = new ctrlDataClassGrid();
            this.SuspendLayout();
            this.dcgBonuses.Dock = DockStyle.Fill;
            this.dcgBonuses.EnableSmartSave = true;
            this.dcgBonuses.Name = "dcgBonuses";
            this.dcgBonuses.ShowButtons = C1.Win.C1FlexGrid.ShowButtonsEnum.Always;
            this.dcgBonuses.AddingNew += new AddingNewEventHandler(this.dcgBonuses_AddingNew);
            this.Controls.Add(this.dcgBonuses);
            this.Name = "ctrlRoleBonus";
            this.Size = new Size(536, 407);
            this.ResumeLayout(false);
        }
    }
}
