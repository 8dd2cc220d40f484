using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Jalbeno.DataClasses.Global;

namespace Jalbeno.DataClasses.Personal
{
    /// <summary>The persons a person filter selects, ordered by search name.</summary>
    public class ts_DataPersonal_C : List<ts_DataPersonal>
    {
        public ts_DataPersonal_C(TsDBA connection, PersonFilter filter)
        {
            SqlWhere where = new SqlWhere();
            if (filter.PersonIds != null)
            {
                where.AddIn("t.PersNr", filter.PersonIds);
            }
            if (filter.MatchCode != null)
            {
                where.Add("UPPER(t.MatchCode) LIKE UPPER({0})", filter.MatchCode + "%");
            }
            if (filter.Searchname != null)
            {
                where.Add("UPPER(t.Suchname) = UPPER({0})", filter.Searchname);
            }
            if (filter.Lastname != null)
            {
                where.Add("UPPER(t.Nachname) = UPPER({0})", filter.Lastname);
            }
            if (filter.Adressart != null)
            {
                where.Add("t.ContactCategoryId IN (SELECT c.ContactCategoryID FROM ContactCategory c WHERE c.Adressart = {0})", (int)filter.Adressart.Value);
            }
            if (filter.Modul != null)
            {
                where.Add("t.PersNr IN (SELECT c.PersNr FROM PersContract c WHERE c.GruppeID IN (SELECT g.GruppeID FROM ModuleGroup g WHERE g.Modul = {0}))", (int)filter.Modul.Value);
            }
            if (filter.ActiveInactiveFilter == FilterActiveInactivePersons.OnlyActive)
            {
                where.Add("t.IsInactive = {0}", false);
            }
            if (!string.IsNullOrEmpty(filter.Where))
            {
                where.AddRaw(filter.Where);
            }
            AddRange(connection.Load(ts_DataPersonal.SelectSql + where + " ORDER BY t.Suchname", record => new ts_DataPersonal(connection, record), where.Values));
            if (filter.PreLoad)
            {
                PreLoad(connection);
            }
        }

        /// <summary>The person with the number (none when there is no such row); used by the session cache.</summary>
        public ts_DataPersonal_C(TsDBA connection, int persNr)
            : this(connection, new PersonFilter(persNr.ToString(CultureInfo.InvariantCulture)))
        {
        }

        /// <summary>Loads the persons with the numbers that are not yet cached into the session's data cache.</summary>
        internal static void LoadIntoCache(TsDBA connection, IEnumerable<int> personIds)
        {
            List<int> missing = personIds.Where(p => p != 0).Distinct().Where(p => !ts_evt.DataCache.Contains<ts_DataPersonal>(p)).ToList();
            if (missing.Count > 0)
            {
                ts_evt.DataCache.AddRange(new ts_DataPersonal_C(connection, new PersonFilter(string.Join(",", missing))));
            }
        }

        /// <summary>Loads the addresses and communication entries of all persons with one query each.</summary>
        private void PreLoad(TsDBA connection)
        {
            SqlWhere addressWhere = new SqlWhere().AddIn("t.PersNr", this.Select(p => p.PersNr));
            ILookup<int, ts_DataAddress> addresses = connection.Load(ts_DataAddress.SelectSql + addressWhere + " ORDER BY t.Sort", record => new ts_DataAddress(connection, record), addressWhere.Values).ToLookup(a => a.PersNr);
            SqlWhere komWhere = new SqlWhere().AddIn("t.PersNr", this.Select(p => p.PersNr));
            ILookup<int, ts_DataKom> communication = connection.Load(ts_DataKom.SelectSql + komWhere + " ORDER BY t.Sort", record => new ts_DataKom(connection, record), komWhere.Values).ToLookup(k => k.PersNr);
            foreach (ts_DataPersonal person in this)
            {
                person.Adressen = addresses[person.PersNr].ToList();
                person.ComEntries = communication[person.PersNr].ToList();
            }
        }
    }
}
