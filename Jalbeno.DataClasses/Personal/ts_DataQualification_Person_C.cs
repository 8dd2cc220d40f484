using System.Collections.Generic;
using System.Linq;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Security;

namespace Jalbeno.DataClasses.Personal
{
    /// <summary>The qualifications of a person (none for a person number below 1: a collection to make new ones with).</summary>
    public class ts_DataQualification_Person_C : List<ts_DataQualification_Person>
    {
        private readonly TsDBA m_connection;

        private readonly int m_persNr;

        public ts_DataQualification_Person_C(TsDBA connection, int persNr)
        {
            m_connection = connection;
            m_persNr = persNr;
            if (persNr > 0)
                AddRange(connection.Load(ts_DataQualification_Person.SelectSql + " WHERE t.PersNr = @p0 ORDER BY t.Priority", record => new ts_DataQualification_Person(connection, record), persNr));
        }

        /// <summary>A new row (not yet stored).</summary>
        public ts_DataQualification_Person GetNew()
        {
            return new ts_DataQualification_Person(m_connection);
        }

        public static SQLRight GetPermission()
        {
            return ts_Security.GetPermission("Qualification_Person");
        }

        /// <summary>Gives the person the qualification (not yet stored) and adds it to this collection.</summary>
        public ts_DataQualification_Person Add(ts_DataQualification qualification)
        {
            ts_DataQualification_Person item = GetNew();
            item.PersNr = m_persNr;
            item.Qualification = qualification;
            Add(item);
            return item;
        }

        /// <summary>Whether the user may change the qualifications of the person.</summary>
        public static bool HasWritePermission(ts_DataPersonal person)
        {
            return GetPermission() >= SQLRight.Write && (person == null || person.Permission >= SQLRight.Write);
        }
    }
}
