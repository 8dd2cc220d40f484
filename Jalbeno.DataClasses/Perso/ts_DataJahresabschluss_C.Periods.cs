using Jalbeno.DataClasses.Security;
using Jalbeno.Framework.Tools;

namespace Jalbeno.DataClasses.Perso
{
    public partial class ts_DataJahresabschluss_C
    {
        /// <summary>The closings of the department and type (null: of all) starting from one month to the other, by start.</summary>
        public ts_DataJahresabschluss_C(TsDBA connection, ts_DataDienstplanArten department, ts_DataYearCloseType type, YearMonth from, YearMonth to)
        {
            SqlWhere where = new SqlWhere().Add("t.VonJahr * 100 + t.VonMonat >= {0} AND t.VonJahr * 100 + t.VonMonat <= {1}", from.Year * 100 + from.Month, to.Year * 100 + to.Month);
            if (department != null)
                where.Add("t.DienstplanArtenID = {0}", department.DienstplanArtenID);
            if (type != null)
                where.Add("t.YearCloseTypeId = {0}", type.YearCloseTypeId);
            AddRange(connection.Load(ts_DataJahresabschluss.SelectSql + where + " ORDER BY t.VonJahr, t.VonMonat", record => new ts_DataJahresabschluss(connection, record), where.Values));
        }

        /// <summary>The closing with the key; a negative key gives an empty collection to make new closings with GetNew.</summary>
        public ts_DataJahresabschluss_C(TsDBA connection, int jahresabschlussId)
        {
            if (jahresabschlussId >= 0)
                AddRange(connection.Load(ts_DataJahresabschluss.SelectSql + " WHERE t.JahresabschlussID = @p0", record => new ts_DataJahresabschluss(connection, record), jahresabschlussId));
        }

        /// <summary>The right of the logged-in user on the closings.</summary>
        public static SQLRight GetPermission()
        {
            return ts_Security.GetPermission("Jahresabschluss", SQLRight.Write);
        }
    }
}
