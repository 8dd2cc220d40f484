using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Jalbeno.DataClasses.Global;

namespace Jalbeno.DataClasses.Personal
{
    /// <summary>One row of the table Serienbrief: a serial letter (mail) sent to persons: its subject and text; the notes of the persons name it.</summary>
    public class ts_DataSerienbrief : ts_DataRecord
    {
        private static readonly string[] s_columns = { "Betreff", "Body" };
        internal static readonly string SelectSql = Select("Serienbrief", "SBID", s_columns);

        internal ts_DataSerienbrief(TsDBA connection) : base(connection)
        {
        }

        internal ts_DataSerienbrief(TsDBA connection, IDataRecord record) : base(connection, record)
        {
        }

        protected override string Table { get { return "Serienbrief"; } }

        protected override string KeyColumn { get { return "SBID"; } }

        protected override string[] Columns { get { return s_columns; } }

        public int SBID
        {
            get { return Key; }
        }

        public string Betreff
        {
            get { return Get<string>("Betreff"); }
            set { Set("Betreff", value); }
        }

        public string Body
        {
            get { return Get<string>("Body"); }
            set { Set("Body", value); }
        }

        /// <summary>Raised before the letter is deleted; Cancel keeps it.</summary>
        public event EventHandler<EventArgsDataObject> beforeDataDelete;

        /// <summary>Deletes the letter unless a beforeDataDelete handler cancels.</summary>
        public override bool Delete()
        {
            if (beforeDataDelete != null)
            {
                var args = new EventArgsDataObject(this, Betreff);
                beforeDataDelete(this, args);
                if (args.Cancel)
                    return false;
            }
            return base.Delete();
        }

        public override string ToString()
        {
            return Betreff;
        }
    }
}
