using System.Collections.Generic;
using System.Linq;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Security;

namespace Jalbeno.DataClasses.Personal
{
    /// <summary>The communication entries of a person (none for a person number below 1: a collection to make new entries with).</summary>
    public class ts_DataKom_C : List<ts_DataKom>
    {
        private readonly TsDBA m_connection;

        public ts_DataKom_C(TsDBA connection, int persNr)
        {
            m_connection = connection;
            if (persNr > 0)
                AddRange(connection.Load(ts_DataKom.SelectSql + " WHERE t.PersNr = @p0 ORDER BY t.Sort", record => new ts_DataKom(connection, record), persNr));
        }

        /// <summary>A new entry (not yet stored).</summary>
        public ts_DataKom GetNew()
        {
            return new ts_DataKom(m_connection);
        }

        /// <summary>
        /// The entries of the person, and a new empty entry (not stored until filled and saved) for each type
        /// marked as default of which the person has none; the new entries join the person's entries.
        /// </summary>
        public IList<ts_DataKom> GetDataKomWithDefaults(ts_DataPersonal person)
        {
            List<ts_DataKom> entries = person.ComEntries.Where(c => !c.IsDeleted).ToList();
            foreach (ts_DataKomTyp type in ts_evt.BasicCache.GetData_C<ts_DataKomTyp_C>(ts_BasicData.KommunikationArten).Where(t => t.IsDefault))
            {
                if (entries.Any(c => c.KomTypID == type.KomTypID))
                    continue;
                ts_DataKom entry = GetNew();
                entry.PersKTyp = type;
                entry.Person = person;
                entry.Sort = type.Sort;
                entry.IsDirty = false;
                entries.Add(entry);
                person.ComEntries.Add(entry);
            }
            return entries.OrderBy(c => c.Sort).ToList();
        }

        public static SQLRight GetPermission()
        {
            return ts_Security.GetPermission("Kom");
        }
    }
}
