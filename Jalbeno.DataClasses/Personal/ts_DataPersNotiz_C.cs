using System;
using System.Collections.Generic;
using System.Linq;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Security;

namespace Jalbeno.DataClasses.Personal
{
    /// <summary>The notes of a person, the latest first (none for a person number below 1: a collection to make new notes with).</summary>
    public class ts_DataPersNotiz_C : List<ts_DataPersNotiz>
    {
        private readonly TsDBA m_connection;

        public ts_DataPersNotiz_C(TsDBA connection, int persNr)
        {
            m_connection = connection;
            if (persNr > 0)
                AddRange(connection.Load(ts_DataPersNotiz.SelectSql + " WHERE t.PersNr = @p0 ORDER BY t.LastModified DESC", record => new ts_DataPersNotiz(connection, record), persNr));
        }

        /// <summary>A new row (not yet stored).</summary>
        public ts_DataPersNotiz GetNew()
        {
            return new ts_DataPersNotiz(m_connection);
        }

        public static SQLRight GetPermission()
        {
            return ts_Security.GetPermission("PersNotiz");
        }

        /// <summary>Writes a note of the kind on the person and saves it.</summary>
        public ts_DataPersNotiz AddNotiz(ts_DataPersonal person, int notizTyp, string subject, string text = null, int? serienbriefId = null)
        {
            ts_DataPersNotiz note = GetNew();
            note.PersNr = person.PersNr;
            note.NotizTypID = notizTyp;
            note.Inhalt = subject;
            note.Notizen = text;
            note.SerienbriefID = serienbriefId;
            note.Von = DateTime.Now;
            note.Save();
            return note;
        }

        /// <summary>The right of the user on the notes of the person: the right on the table, but no more than on the person.</summary>
        public static GroupRight GetPermissionByPerson(ts_DataPersonal person)
        {
            SQLRight right = GetPermission();
            if (person != null && person.Permission < right)
                right = person.Permission;
            return (GroupRight)right;
        }
    }
}
