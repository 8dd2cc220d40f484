using System.Collections.Generic;
using Jalbeno.DataClasses.Security;

namespace Jalbeno.DataClasses.Dispo
{
    /// <summary>The details of activities (a collection to make new details with).</summary>
    public class ts_DataAuffDetails_C : List<ts_DataAuffDetails>
    {
        private readonly TsDBA m_connection;

        public ts_DataAuffDetails_C(TsDBA connection)
        {
            m_connection = connection;
        }

        /// <summary>New details (not yet stored); they take the activity's number when they are attached to it.</summary>
        public ts_DataAuffDetails GetNew()
        {
            return new ts_DataAuffDetails(m_connection);
        }

        /// <summary>The user's right on the activities' details (the area Dispo).</summary>
        public static ts_enumRight GetPermission()
        {
            return ts_Security.GetPermission(ts_DataUserGruppe.ts_Berechtigungsbereich.Dispo);
        }
    }
}
