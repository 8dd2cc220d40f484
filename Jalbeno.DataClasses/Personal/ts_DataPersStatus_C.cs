using System.Collections.Generic;
using System.Linq;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Security;

namespace Jalbeno.DataClasses.Personal
{
    /// <summary>The absences of a filter, by start.</summary>
    public class ts_DataPersStatus_C : List<ts_DataPersStatus>
    {
        private readonly TsDBA m_connection;

        public ts_DataPersStatus_C(TsDBA connection, PersStatusFilter filter)
        {
            m_connection = connection;
            SqlWhere where = new SqlWhere();
            if (filter.Person != null)
                where.Add("t.PersNr = {0}", filter.Person.PersNr);
            if (filter.Persons != null)
                where.AddIn("t.PersNr", filter.Persons.Select(p => p.PersNr));
            if (filter.Period != null)
                where.Add("t.VonDatum < {0} AND t.BisDatum >= {1}", ts_DataClass.DayAfter(filter.Period.Value.End), filter.Period.Value.Start.Date);
            if (!string.IsNullOrEmpty(filter.NoIds))
                where.AddRaw("t.PersStatusID NOT IN " + where.In(filter.NoIds.Split(',').Select(id => int.Parse(id.Trim()))));
            if (filter.OnlyAbsent)
                where.Add("t.StatusID IN (SELECT s.StatusID FROM StatusTyp s WHERE s.IsAbsent = {0})", true);
            if (filter.OnlyPublic)
                where.Add("t.IsPublic = {0}", true);
            if (!filter.WithCanceled)
                where.Add("t.IsCanceled = {0}", false);
            AddRange(connection.Load(ts_DataPersStatus.SelectSql + where + " ORDER BY t.VonDatum, t.VonZeit", r => new ts_DataPersStatus(connection, r), where.Values));
        }

        /// <summary>A new row (not yet stored).</summary>
        public ts_DataPersStatus GetNew()
        {
            return new ts_DataPersStatus(m_connection);
        }

        public static SQLRight GetPermission()
        {
            return ts_Security.GetPermission("PersStatus");
        }
    }
}
