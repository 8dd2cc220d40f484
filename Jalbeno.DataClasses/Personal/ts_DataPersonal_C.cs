/*
 * Builds one SQL query from a person filter, then loads the matching persons and, if asked, their
 * addresses and communication entries. A filter field left null or at its all-value adds no
 * condition. The other fields add to a single SqlWhere, whose Values carry every parameter,
 * including those that the raw subqueries take through Parameter and In. After loading, persons
 * not released to the user may be dropped, then Top is applied, then PreLoad runs, in that order.
 * The other loaders fill details for persons already in the list, with one query each.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Security;

namespace Jalbeno.DataClasses.Personal
{
    /// <summary>The persons a person filter selects, ordered by search name (or as the filter sorts them).</summary>
    public partial class ts_DataPersonal_C : List<ts_DataPersonal>
    {
        /// <summary>
        /// Kept for GetNew and the load methods, which work on the persons after construction.
        /// </summary>
        private readonly TsDBA m_connection;

        public ts_DataPersonal_C(TsDBA connection, PersonFilter filter)
        {
            m_connection = connection;
            SqlWhere where = new SqlWhere();
            if (filter.PersonIds != null)
            {
                where.AddIn("t.PersNr", filter.PersonIds);
            }
            if (filter.NoPersId != null)
            {
                where.Add("t.PersNr <> {0}", filter.NoPersId.Value);
            }
            if (filter.MatchCode != null)
            {
                where.Add("UPPER(t.MatchCode) LIKE UPPER({0})", filter.MatchCode + "%");
            }
            AddName(where, "t.Suchname", filter.Searchname, false, filter.IgnoreSpecialChar);
            AddName(where, "t.Nachname", filter.Lastname, false, filter.IgnoreSpecialChar);
            AddName(where, "t.Vorname", filter.Firstname, false, filter.IgnoreSpecialChar);
            AddName(where, "t.Suchname", filter.SearchnameLike, true, filter.IgnoreSpecialChar);
            AddName(where, "t.Nachname", filter.LastnameLike, true, filter.IgnoreSpecialChar);
            AddName(where, "t.Vorname", filter.FirstnameLike, true, filter.IgnoreSpecialChar);
            // A list of kinds wins over the single kind. When the kinds include Alle, no condition
            // on the kind is added.
            IList<ts_DataContactCategory.ts_Adressart> kinds = filter.Adressarts ?? (filter.Adressart == null ? null : new[] { filter.Adressart.Value });
            if (kinds != null && !kinds.Contains(ts_DataContactCategory.ts_Adressart.Alle))
            {
                where.AddRaw("t.ContactCategoryId IN (SELECT c.ContactCategoryID FROM ContactCategory c WHERE c.Adressart IN " + where.In(kinds.Select(k => (int)k)) + ")");
            }
            if (filter.ActiveInactiveFilter == FilterActiveInactivePersons.OnlyActive)
            {
                where.Add("t.IsInactive = {0}", false);
            }
            if (filter.CompanyOrPerson != PersonFilter.CompanyPerson.All)
            {
                where.Add("t.IsCompany = {0}", filter.CompanyOrPerson == PersonFilter.CompanyPerson.Company);
            }
            if (filter.ContactCategories != null)
            {
                where.AddIn("t.ContactCategoryId", filter.ContactCategories.Select(c => c.ContactCategoryID));
            }
            if (filter.FilterSex != PersonFilter.Sex.Both)
            {
                where.Add("t.GeschlechtMW = {0}", filter.FilterSex == PersonFilter.Sex.M ? "M" : "W");
            }
            // ShowInModul is a bit set: a person matches when any bit of the module value is also
            // set in it.
            if (filter.Modul != null)
            {
                where.AddRaw("(t.ShowInModul & " + (int)filter.Modul.Value + ") <> 0");
            }
            if (filter.PermissionGroups != null)
            {
                where.AddRaw("t.GruppeID IN " + where.In(filter.PermissionGroups.Select(g => g.GruppeID)));
            }
            // The two subqueries are joined with OR, so a person found by either one matches.
            // Without a period, neither subquery is applied.
            if ((filter.CastInPeriod || filter.ProductionTeamInPeriod) && filter.Period != null)
            {
                List<string> inPeriod = new List<string>();
                if (filter.CastInPeriod)
                    inPeriod.Add(string.Format("t.PersNr IN (SELECT b.PersNr FROM Besetzung b JOIN Auff a ON a.AuffNr = b.AuffNr WHERE a.Datum >= {0} AND a.Datum < {1})",
                        Parameter(where, filter.Period.Value.Start.Date), Parameter(where, ts_DataClass.DayAfter(filter.Period.Value.End))));
                if (filter.ProductionTeamInPeriod)
                    inPeriod.Add(string.Format("t.PersNr IN (SELECT s.PersNr1 FROM BesetzungStdSoli s WHERE s.Snr IN (SELECT a.Snr FROM Auff a WHERE a.Datum >= {0} AND a.Datum < {1}))",
                        Parameter(where, filter.Period.Value.Start.Date), Parameter(where, ts_DataClass.DayAfter(filter.Period.Value.End))));
                where.AddRaw(string.Join(" OR ", inPeriod));
            }
            AddPersoConditions(where, filter);
            AddAddressPlanConditions(where, filter);
            // The raw condition sits in its own parentheses inside EXISTS, so an OR in it cannot
            // widen the rest of the query.
            if (!string.IsNullOrEmpty(filter.Where))
            {
                // The condition may name the persons "t" or "PersH".
                where.AddRaw("EXISTS (SELECT 1 FROM Personal PersH WHERE PersH.PersNr = t.PersNr AND (" + filter.Where + "))");
            }
            string order = " ORDER BY t.Suchname";
            if (filter.Sort != null && filter.Sort.Count > 0)
            {
                // Sort values with no known column give null and are dropped; if none is left,
                // DefaultIfEmpty falls back to t.Suchname. Example: Lastname then Sex gives ORDER
                // BY t.Nachname, t.Vorname, t.GeschlechtMW.
                order = " ORDER BY " + string.Join(", ", filter.Sort.Select(SortColumn).Where(c => c != null).DefaultIfEmpty("t.Suchname"));
            }
            List<ts_DataPersonal> persons = connection.Load(ts_DataPersonal.SelectSql + where + order, record => new ts_DataPersonal(connection, record), where.Values);
            // Only when a custom condition is given, and the filter does not ask to show them, are
            // persons not released to the user removed, in memory, after the query.
            if (filter.Where != null && !filter.ShowPersonsWithNoPermission)
            {
                persons = persons.Where(p => p.IsReleasedToUser).ToList();
            }
            // Top is taken after that removal, so it counts only the persons that remain; 0 or
            // below keeps them all.
            AddRange(filter.Top > 0 ? persons.Take(filter.Top) : persons);
            if (filter.PreLoad)
            {
                PreLoad(connection);
            }
        }

        /// <summary>The person with the number (none when there is no such row, or for a number below 1: a collection to make new persons with).</summary>
        public ts_DataPersonal_C(TsDBA connection, int persNr)
            : this(connection, new PersonFilter(persNr.ToString(CultureInfo.InvariantCulture)))
        {
        }

        /// <summary>The right of the logged-in user on the persons.</summary>
        public static SQLRight Permission
        {
            get { return ts_Security.GetPermission("Personal"); }
        }

        /// <summary>A new person (not yet stored), active, not a company, not public, locked or shown in other modules, of the user's default group.</summary>
        public ts_DataPersonal GetNew()
        {
            ts_DataPersonal person = new ts_DataPersonal(m_connection) { IsInactive = false, IsCompany = false, IsPublic = false, IsLocked = false, PrimFirma = 0, ShowInModul = 0 };
            // The group is set only when a security context exists; otherwise BesitzerGruppe stays
            // unset.
            if (ts_evt.Security != null)
                person.BesitzerGruppe = ts_evt.Security.User.GetDefaultGroup();
            return person;
        }

        /// <summary>The functions the persons have, each once, in order.</summary>
        public static string[] GetPFunktion()
        {
            // Runs on the session's current connection because the method is static and has no
            // list. Null and empty functions are left out.
            return ts_evt.aktConnection.Load("SELECT DISTINCT t.PFunktion FROM Personal t WHERE t.PFunktion IS NOT NULL AND t.PFunktion <> '' ORDER BY t.PFunktion", record => record.GetString(0)).ToArray();
        }

        /// <summary>Loads the personal details (with the birth dates) of all persons with one query.</summary>
        public void LoadBirthdays()
        {
            // With no persons, or no right on the details, nothing is queried and each person's
            // PersDetails keeps its current value.
            if (Count == 0 || ts_DataPersDetail_C.GetPermission() == SQLRight.None)
                return;
            SqlWhere where = new SqlWhere().AddIn("t.PersNr", this.Select(p => (object)p.PersNr));
            // ToDictionary throws if the query returns two detail rows for the same person.
            Dictionary<int, ts_DataPersDetail> details = m_connection.Load(ts_DataPersDetail.SelectSql + where, record => new ts_DataPersDetail(m_connection, record), where.Values).ToDictionary(d => d.PersNr);
            foreach (ts_DataPersonal person in this)
            {
                ts_DataPersDetail detail;
                // A person without a detail row gets a new, unstored one with PersNr set, so
                // PersDetails is never null once this loop has run.
                person.PersDetails = details.TryGetValue(person.PersNr, out detail) ? detail : new ts_DataPersDetail(m_connection) { PersNr = person.PersNr };
            }
        }

        /// <summary>Loads the persons with the numbers that are not yet cached into the session's data cache.</summary>
        internal static void LoadIntoCache(TsDBA connection, IEnumerable<int> personIds)
        {
            // Zeros and duplicates are dropped and cached persons skipped. For example, 5, 0, 5, 8
            // with 8 already cached leaves only 5 to load.
            List<int> missing = personIds.Where(p => p != 0).Distinct().Where(p => !ts_evt.DataCache.Contains<ts_DataPersonal>(p)).ToList();
            if (missing.Count > 0)
            {
                // The numbers go to PersonFilter as one comma-separated string, through the same
                // constructor the single-number constructor uses.
                ts_evt.DataCache.AddRange(new ts_DataPersonal_C(connection, new PersonFilter(string.Join(",", missing))));
            }
        }

        /// <summary>Compares the column with the name: equal, or (like) starting with it; case does not count, nor (ignoreSpecialChar) blanks, hyphens and dots.</summary>
        private static void AddName(SqlWhere where, string column, string name, bool like, bool ignoreSpecialChar)
        {
            if (name == null)
                return;
            // Both sides lose blanks, hyphens and dots. For example, the name Jean-Luc with like
            // becomes JeanLuc% and is compared, upper-cased, with the column stripped the same
            // way.
            if (ignoreSpecialChar)
            {
                column = "REPLACE(REPLACE(REPLACE(" + column + ", ' ', ''), '-', ''), '.', '')";
                name = name.Replace(" ", string.Empty).Replace("-", string.Empty).Replace(".", string.Empty);
            }
            where.Add("UPPER(" + column + ") " + (like ? "LIKE" : "=") + " UPPER({0})", like ? name + "%" : name);
        }

        private static string Parameter(SqlWhere where, object value)
        {
            // In yields a placeholder list in parentheses, as its use after IN shows. Trimming the
            // parentheses leaves a single placeholder that can stand after < or >=.
            return where.In(new[] { value }).Trim('(', ')');
        }

        private static string SortColumn(PersonFilter.SortBy sort)
        {
            switch (sort)
            {
                case PersonFilter.SortBy.Searchname:
                    return "t.Suchname";
                case PersonFilter.SortBy.Lastname:
                    return "t.Nachname, t.Vorname";
                case PersonFilter.SortBy.Fullname:
                    return "t.Vorname, t.Nachname";
                case PersonFilter.SortBy.Category:
                    // Category and SortCategory sort by a subquery on the person's contact
                    // category: by its name or by its Sort column.
                    return "(SELECT c.ContactCategoryName FROM ContactCategory c WHERE c.ContactCategoryID = t.ContactCategoryId)";
                case PersonFilter.SortBy.SortCategory:
                    return "(SELECT c.Sort FROM ContactCategory c WHERE c.ContactCategoryID = t.ContactCategoryId)";
                case PersonFilter.SortBy.Sex:
                    return "t.GeschlechtMW";
                default:
                    // Any other value returns null, and the caller drops it.
                    return null;
            }
        }

        /// <summary>Loads the addresses and communication entries of all persons with one query each.</summary>
        private void PreLoad(TsDBA connection)
        {
            // Each query gets its own SqlWhere, so its Values hold only that query's parameters.
            SqlWhere addressWhere = new SqlWhere().AddIn("t.PersNr", this.Select(p => p.PersNr));
            ILookup<int, ts_DataAddress> addresses = connection.Load(ts_DataAddress.SelectSql + addressWhere + " ORDER BY t.Sort", record => new ts_DataAddress(connection, record), addressWhere.Values).ToLookup(a => a.PersNr);
            SqlWhere komWhere = new SqlWhere().AddIn("t.PersNr", this.Select(p => p.PersNr));
            ILookup<int, ts_DataKom> communication = connection.Load(ts_DataKom.SelectSql + komWhere + " ORDER BY t.Sort", record => new ts_DataKom(connection, record), komWhere.Values).ToLookup(k => k.PersNr);
            foreach (ts_DataPersonal person in this)
            {
                // Persons without rows get empty lists, and within each person the rows keep their
                // order by Sort.
                person.Adressen = addresses[person.PersNr].ToList();
                person.ComEntries = communication[person.PersNr].ToList();
            }
        }
    }
}
