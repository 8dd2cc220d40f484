using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Personal;
using Jalbeno.DataClasses.Security;
using Jalbeno.Kontakt.Properties;

namespace Jalbeno.Kontakt.Forms.Controls
{
    /// <summary>
    /// The groups a contact is released to, shown in the popup of ctrl_PersStamm's "public/private"
    /// button: one row per group with a check for the release and one for the access to the secret
    /// data. Save stores the checks as the person's permission groups.
    /// </summary>
    public class ctrlPersonPermissionGroup : UserControl
    {
        private const int ColGroup = 0;
        private const int ColHasPermission = 1;
        private const int ColSecretData = 2;
        private readonly DataGridView m_grid = new DataGridView
        {
            Dock = DockStyle.Fill,
            AllowUserToAddRows = false,
            AllowUserToDeleteRows = false,
            RowHeadersVisible = false,
            AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill
        };
        private ts_DataPersonal m_person;

        public ctrlPersonPermissionGroup()
        {
            Size = new Size(360, 220);
            m_grid.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = Resources.ctrlPersonPermissionGroup_ColumnModulGroup_Caption, ReadOnly = true });
            m_grid.Columns.Add(new DataGridViewCheckBoxColumn { HeaderText = Resources.ctrlPersonPermissionGroup_ColumnHasPermission_Caption });
            m_grid.Columns.Add(new DataGridViewCheckBoxColumn { HeaderText = Resources.ctrlPersonPermissionGroup_ColumnHasAccessToSecretContactData_Caption });
            Controls.Add(m_grid);
        }

        /// <summary>The contact whose releases are shown; the rows are the groups.</summary>
        public ts_DataPersonal Person
        {
            get { return m_person; }
            set
            {
                m_person = value;
                m_grid.Rows.Clear();
                if (value == null)
                    return;
                foreach (ts_DataGroup group in ts_evt.BasicCache.GetData_C<ts_DataGroup_C>(ts_BasicData.Group))
                {
                    ts_DataPersonPermissionGroup release = value.PermissionGroups.FirstOrDefault(g => Equals(g.ModulGroup, group));
                    int row = m_grid.Rows.Add(group.Name, release != null, release != null && release.HasAccessToSecretContactData);
                    m_grid.Rows[row].Tag = group;
                }
            }
        }

        /// <summary>
        /// Stores the checks: a checked group without release gets one, an unchecked group loses
        /// its release, and the access to the secret data follows its check.
        /// </summary>
        public void Save()
        {
            if (m_person == null)
                return;
            m_grid.EndEdit();

            List<ts_DataPersonPermissionGroup> releases = m_person.PermissionGroups;
            foreach (DataGridViewRow row in m_grid.Rows)
            {
                var group = (ts_DataGroup)row.Tag;
                bool released = true.Equals(row.Cells[ColHasPermission].Value);
                bool secretData = true.Equals(row.Cells[ColSecretData].Value);
                ts_DataPersonPermissionGroup release = releases.FirstOrDefault(g => Equals(g.ModulGroup, group));
                if (!released)
                {
                    if (release != null)
                    {
                        release.Delete();
                        releases.Remove(release);
                    }
                    continue;
                }
                if (release == null)
                {
                    release = new ts_DataPersonPermissionGroup_C(ts_evt.aktConnection, -1).GetNew();
                    release.PersNr = m_person.PersNr;
                    release.ModulGroup = group;
                    releases.Add(release);
                }
                release.HasAccessToSecretContactData = secretData;
                if (release.IsDirty)
                    release.Save();
            }
        }
    }
}
