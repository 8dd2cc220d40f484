using System.Collections.Generic;
using System.Linq;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Security;

namespace Jalbeno.DataClasses.Dispo
{
    /// <summary>
    /// A staff demand of a count-down (a role of a work group): its times against the count-down's
    /// activity (hours), whether it takes the staff exclusively and whether it is planned at all, the staff
    /// qualified for it and the cast entries in it.
    /// </summary>
    public partial class ts_DataBesetzungStd
    {
        private List<ts_DataBesetzungData> m_casts;

        /// <summary>The hours the demand starts after the activity's start (negative: before it).</summary>
        public float StartOffset { get; set; }

        /// <summary>The hours the demand ends after the activity's end.</summary>
        public float EndOffset { get; set; }

        /// <summary>Whether the staff planned for it do nothing else meanwhile.</summary>
        public bool Exklusiv { get; set; }

        /// <summary>Inactive demands are not planned with their count-down.</summary>
        public bool IsInactive { get; set; }

        public bool IsNew
        {
            get { return Rolleid == 0; }
        }

        /// <summary>Write when the logged-in user may write in the role's owner group, else Read.</summary>
        public SQLRight Permission
        {
            get { return ts_evt.Security.User.RightInGroup(OwnerGroup, ts_DataUserGruppe.ts_Berechtigungsbereich.ActivityTasks) == GroupRight.möglich ? SQLRight.Write : SQLRight.Read; }
        }

        /// <summary>The staff qualified for the demand (their repertoire entries of the role).</summary>
        public List<ts_DataBesRepertoire> Mitarbeiter
        {
            get { return Connection.Load(ts_DataBesRepertoire.SelectSql + " WHERE t.Rolleid = @p0 ORDER BY t.BesRepertoireID", record => new ts_DataBesRepertoire(Connection, record), Rolleid); }
        }

        /// <summary>The cast entries in the role, loaded on first use.</summary>
        public List<ts_DataBesetzungData> Casts
        {
            get { return m_casts ?? (m_casts = Connection.Load(ts_DataBesetzungData.SelectSql + " WHERE t.RolleId = @p0 ORDER BY t.AuffNr", record => new ts_DataBesetzungData(Connection, record), Rolleid)); }
        }

        /// <summary>Deletes the role with the qualifications of staff for it.</summary>
        public override bool Delete()
        {
            if (IsNew)
                return false;
            Connection.ExecuteNonQuery("DELETE FROM BesRepertoire WHERE Rolleid = @p0", Rolleid);
            return Connection.ExecuteNonQuery("DELETE FROM BesetzungStd WHERE Rolleid = @p0", Rolleid) > 0;
        }
    }
}
