using System.Collections.Generic;
using System.Linq;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Security;

namespace Jalbeno.DataClasses.Personal
{
    /// <summary>The attachment links of a person (none for a number below 1: a collection to make new links with).</summary>
    public class ts_DataPersonAttachment_C : List<ts_DataPersonAttachment>
    {
        private readonly TsDBA m_connection;

        public ts_DataPersonAttachment_C(TsDBA connection, int persNr)
        {
            m_connection = connection;
            if (persNr > 0)
                AddRange(connection.Load(ts_DataPersonAttachment.SelectSql + " WHERE t.PersNr = @p0 ORDER BY t.PersonAttachmentId", r => new ts_DataPersonAttachment(connection, r), persNr));
        }

        public ts_DataPersonAttachment_C(TsDBA connection, ts_DataPersonal person)
            : this(connection, person.PersNr)
        {
        }

        /// <summary>A new row (not yet stored).</summary>
        public ts_DataPersonAttachment GetNew()
        {
            return new ts_DataPersonAttachment(m_connection);
        }

        public static SQLRight GetPermission()
        {
            return ts_Security.GetPermission("PersonAttachment");
        }
    }
}
