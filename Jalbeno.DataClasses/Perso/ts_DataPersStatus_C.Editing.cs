using System.Collections.Generic;
using System.Linq;

namespace Jalbeno.DataClasses.Perso
{
    public partial class ts_DataPersStatus_C
    {
        private readonly TsDBA m_connection;

        /// <summary>A new status (not yet saved) to add with its Save.</summary>
        public ts_DataPersStatus GetNew()
        {
            return new ts_DataPersStatus(m_connection);
        }

        /// <summary>Adds the conditions on persons, absence kinds and privacy; false when no person is asked for.</summary>
        private static bool ApplyPersonFilter(PersStatusFilter filter, SqlWhere where)
        {
            if (filter.Persons != null)
            {
                List<int> persons = filter.Persons.Where(p => p != null).Select(p => p.PersNr).Distinct().ToList();
                if (persons.Count == 0)
                    return false;
                where.AddIn("t.PersNr", persons);
            }
            if (filter.OnlyAbsent)
                where.Add("t.StatusTypID IN (SELECT s.StatusTypID FROM PersStatusTyp s WHERE s.StatusArt IN ({0}, {1}, {2}))", (int)eStatusArt.Urlaub, (int)eStatusArt.Krank, (int)eStatusArt.Shortage);
            if (filter.OnlyPublic)
                where.AddRaw("t.IsPrivate = FALSE");
            return true;
        }
    }
}
