/*
 * Loads the formula configurations linked to one department, and makes new links that are added to
 * the list at once, unlike the other collections here. GetPermissions derives the user's right
 * from their memberships in groups of the duty-roster area.
 */
using System.Collections.Generic;
using System.Linq;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Perso;
using Jalbeno.DataClasses.Security;

namespace Jalbeno.DataClasses.Formulas
{
    /// <summary>The formula configurations a department shows; makes new ones.</summary>
    public class ts_DataFormulaConfiguration_Department_C : List<ts_DataFormulaConfiguration_Department>
    {
        private readonly TsDBA m_connection;

        public ts_DataFormulaConfiguration_Department_C(TsDBA connection, ts_DataDienstplanArten department)
        {
            m_connection = connection;
            // The department is matched through its DienstplanArtenID, and the department must not
            // be null.
            AddRange(connection.Load(ts_DataFormulaConfiguration_Department.SelectSql + " WHERE t.DepartmentId = @p0", record => new ts_DataFormulaConfiguration_Department(connection, record), department.DienstplanArtenID));
        }

        public ts_DataFormulaConfiguration_Department GetNew()
        {
            // The new item is also added to this list, so a caller who discards it must remove it
            // from the list as well.
            var item = new ts_DataFormulaConfiguration_Department(m_connection);
            Add(item);
            return item;
        }

        /// <summary>The user's right to choose the formulas of departments: writing needs write rights in the duty roster of a group.</summary>
        public static BDELib.RechteStufe GetPermissions()
        {
            // Only groups of the Dienstplan area count.
            IEnumerable<ts_DataUserGruppe> memberships = ts_evt.Security.User.UserGroups.Where(g => g.Berechtigungsbereich == ts_DataUserGruppe.ts_Berechtigungsbereich.Dienstplan);
            if (memberships.Any(g => g.HasWriteRight))
                return BDELib.RechteStufe.Schreiben;
            // Example: two Dienstplan groups, neither with write right, give Lesen. No Dienstplan
            // group gives KeineRechte. One with write right gives Schreiben.
            return memberships.Any() ? BDELib.RechteStufe.Lesen : BDELib.RechteStufe.KeineRechte;
        }
    }
}
