/*
 * Maps a PersNotiz row, a note on a contact, to properties by column name. The type and person are
 * held as numbers and resolved through the basic data cache and the connection. NewBriefNr numbers
 * a note by reading the highest letter number in the whole table, then stores the note right away.
 * Save stamps the creation time and user on new notes only, before the base class writes the row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Jalbeno.DataClasses.Global;

namespace Jalbeno.DataClasses.Personal
{
    /// <summary>One row of the table PersNotiz: a note on a contact (a call, a letter, a mail, ...): its kind, subject (Inhalt) and text, with the letter number and the serial letter it was written by.</summary>
    public class ts_DataPersNotiz : ts_DataRecord
    {
        /// <summary>
        /// The database column for the creating user is UserCreate, which the property
        /// UserNameCreate maps.
        /// </summary>
        private static readonly string[] s_columns = { "PersNr", "NotizTypID", "Inhalt", "Notizen", "Von", "Bis", "BriefNr", "WartungID", "SerienbriefID", "CreateAt", "UserCreate" };
        internal static readonly string SelectSql = Select("PersNotiz", "PersNotizID", s_columns);

        internal ts_DataPersNotiz(TsDBA connection) : base(connection)
        {
        }

        internal ts_DataPersNotiz(TsDBA connection, IDataRecord record) : base(connection, record)
        {
        }

        protected override string Table { get { return "PersNotiz"; } }

        protected override string KeyColumn { get { return "PersNotizID"; } }

        protected override string[] Columns { get { return s_columns; } }

        public int PersNr
        {
            get { return Get<int>("PersNr"); }
            set { Set("PersNr", value); }
        }

        /// <summary>
        /// Internal. Outside code sets the type through NoteType or through the numbers of
        /// eNotiztyp.
        /// </summary>
        internal int NotizTypID
        {
            get { return Get<int>("NotizTypID"); }
            set { Set("NotizTypID", value); }
        }

        public string Inhalt
        {
            get { return Get<string>("Inhalt"); }
            set { Set("Inhalt", value); }
        }

        public string Notizen
        {
            get { return Get<string>("Notizen"); }
            set { Set("Notizen", value); }
        }

        public DateTime? Von
        {
            get { return Get<DateTime?>("Von"); }
            set { Set("Von", value); }
        }

        public DateTime? Bis
        {
            get { return Get<DateTime?>("Bis"); }
            set { Set("Bis", value); }
        }

        /// <summary>
        /// The letter number, set by NewBriefNr. Null until then.
        /// </summary>
        public int? BriefNr
        {
            get { return Get<int?>("BriefNr"); }
            set { Set("BriefNr", value); }
        }

        public int? WartungID
        {
            get { return Get<int?>("WartungID"); }
            set { Set("WartungID", value); }
        }

        public int? SerienbriefID
        {
            get { return Get<int?>("SerienbriefID"); }
            set { Set("SerienbriefID", value); }
        }

        public DateTime? CreateAt
        {
            get { return Get<DateTime?>("CreateAt"); }
            set { Set("CreateAt", value); }
        }

        public string UserNameCreate
        {
            get { return Get<string>("UserCreate"); }
            set { Set("UserCreate", value); }
        }

        /// <summary>The kinds of notes the program writes itself (the numbers of NotizTyp rows).</summary>
        public enum eNotiztyp
        {
            /// <summary>
            /// These numbers must match NotizTypID values in NotizTyp, because the type of a note
            /// is looked up by number. The numbers have gaps, so they are not a count of the types.
            /// </summary>
            Telefon = 1,
            Brief = 4,
            Notiz = 5,
            EMail = 6,
            Fax = 7
        }

        public ts_DataNotizTyp NoteType
        {
            // Looks up the cached note type with the same NotizTypID. The result is null when none
            // matches, for example for 0.
            get { return ts_evt.BasicCache.GetData_C<ts_DataNotizTyp_C>(ts_BasicData.NotizTyp).FirstOrDefault(t => t.NotizTypID == NotizTypID); }
            set { NotizTypID = value == null ? 0 : value.NotizTypID; }
        }

        public ts_DataPersonal Person
        {
            get { return ts_DataPersonal.Load(Connection, PersNr); }
            // A null person stores PersNr 0.
            set { PersNr = value == null ? 0 : value.PersNr; }
        }

        /// <summary>Gives the note the next free letter number and saves it.</summary>
        public void NewBriefNr()
        {
            // The highest BriefNr over all notes, not only this person's, so the letter numbers
            // run across the whole table.
            object max = Connection.ExecuteScalar("SELECT MAX(t.BriefNr) FROM PersNotiz t");
            // A highest number of 41 gives 42. A null result counts as 0, so the first number is
            // 1.
            BriefNr = (max == null ? 0 : Convert.ToInt32(max)) + 1;
            // Stores the note at once, which keeps the time between reading the maximum and
            // writing the new number short.
            Save();
        }

        /// <summary>A new note records when and by whom it was made.</summary>
        public override bool Save(out string message)
        {
            // Only new rows get the stamp, so saving an edited note keeps its original creator and
            // creation time.
            if (IsNew)
            {
                // The stamp is set before base.Save so that it is written with the row. It uses
                // local time.
                CreateAt = DateTime.Now;
                UserNameCreate = Connection.UserName;
            }
            return base.Save(out message);
        }
    }
}
