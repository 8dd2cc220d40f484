using System.Collections.Generic;
using System.Linq;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Security;

namespace Jalbeno.DataClasses.Perso
{
    public partial class ts_DataDienstplanArten
    {
        /// <summary>The group owning the department (column GruppeID); null for none.</summary>
        public ts_DataGroup Gruppe
        {
            get
            {
                object id = Connection.ExecuteScalar("SELECT t.GruppeID FROM DienstplanArten t WHERE t.DienstplanArtenId = @p0", DienstplanArtenID);
                return id == null ? null : ts_evt.BasicCache.GetData_C<ts_DataGroup_C>(ts_BasicData.Group).FirstOrDefault(g => g.GruppeID == System.Convert.ToInt32(id));
            }
        }

        /// <summary>The short name of the department (its name when it has none).</summary>
        public string ShortName
        {
            get
            {
                object shortName = Connection.ExecuteScalar("SELECT t.ShortName FROM DienstplanArten t WHERE t.DienstplanArtenId = @p0", DienstplanArtenID);
                return string.IsNullOrEmpty(shortName as string) ? Name : (string)shortName;
            }
        }

        /// <summary>The right of the user to enter data in the department: the right in its group in the staff area.</summary>
        public SQLRight PermissionDataEntry
        {
            get
            {
                GroupRight right = ts_evt.Security == null ? GroupRight.Write : ts_evt.Security.User.RightInGroup(Gruppe, ts_DataUserGruppe.ts_Berechtigungsbereich.Perso);
                return right >= GroupRight.Write ? SQLRight.Write : right == GroupRight.Read ? SQLRight.Read : SQLRight.None;
            }
        }

        /// <summary>The work areas of the department.</summary>
        public List<ts_DataArbeitsbereich> Arbeitsbereiche
        {
            get { return Connection.Load(ts_DataArbeitsbereich.SelectSql + " WHERE t.DienstplanArtenId = @p0 ORDER BY t.Name", r => new ts_DataArbeitsbereich(Connection, r), DienstplanArtenID); }
        }

        /// <summary>The bonus types the department uses.</summary>
        public List<ts_DataZulagenDienstplanArt> Bonuses
        {
            get { return new ts_DataZulagenDienstplanArt_C(Connection, new[] { DienstplanArtenID }); }
        }

        /// <summary>The year closes of the department's time accounts.</summary>
        public List<ts_DataJahresabschluss> Periods
        {
            get { return new ts_DataJahresabschluss_C(Connection, DienstplanArtenID); }
        }
    }
}
