/*
 * Fills the addresses or the communication entries of every person in the list, with one query
 * each, and matches the rows to the persons by PersNr.
 */
using System.Linq;

namespace Jalbeno.DataClasses.Personal
{
    public partial class ts_DataPersonal_C
    {
        /// <summary>Loads the addresses of all persons with one query.</summary>
        public void LoadAddressById()
        {
            SqlWhere where = new SqlWhere().AddIn("t.PersNr", this.Select(p => (object)p.PersNr));
            // ToLookup keeps the query order, so each person's addresses stay sorted by Sort. A
            // person with no rows gets an empty list, not null.
            ILookup<int, ts_DataAddress> addresses = m_connection.Load(ts_DataAddress.SelectSql + where + " ORDER BY t.Sort", r => new ts_DataAddress(m_connection, r), where.Values).ToLookup(a => a.PersNr);
            foreach (ts_DataPersonal person in this)
                person.Adressen = addresses[person.PersNr].ToList();
        }

        /// <summary>Loads the communication entries of all persons with one query.</summary>
        public void LoadKomById()
        {
            // Works like LoadAddressById, but for the table of communication entries.
            SqlWhere where = new SqlWhere().AddIn("t.PersNr", this.Select(p => (object)p.PersNr));
            ILookup<int, ts_DataKom> entries = m_connection.Load(ts_DataKom.SelectSql + where + " ORDER BY t.Sort", r => new ts_DataKom(m_connection, r), where.Values).ToLookup(k => k.PersNr);
            foreach (ts_DataPersonal person in this)
                person.ComEntries = entries[person.PersNr].ToList();
        }
    }
}
