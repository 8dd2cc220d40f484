using System;
using System.Data;

namespace Jalbeno.DataClasses.Personal
{
    /// <summary>One row of the table Anrede: a salutation.</summary>
    public class ts_DataAnrede : ts_DataClass
    {
        internal const string SelectSql = "SELECT t.AnredeID, t.Name, t.Geschlechtid, t.AnschriftAnrede, t.BriefAnrede, t.BriefAnredePersoenlich, t.LastModified, t.UserModified FROM Anrede t";

        internal ts_DataAnrede(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            AnredeID = Field<int>(record, 0);
            Name = Field<string>(record, 1);
            Geschlechtid = Field<int>(record, 2);
            AnschriftAnrede = Field<string>(record, 3);
            BriefAnrede = Field<string>(record, 4);
            BriefAnredePersoenlich = Field<string>(record, 5);
        }

        public override int Value
        {
            get { return AnredeID; }
        }

        internal int AnredeID { get; private set; }

        public string Name { get; private set; }

        /// <summary>The salutation's text (<see cref="Name"/>), under the name the new contact dialog shows it by.</summary>
        public string Anrede
        {
            get { return Name; }
        }

        /// <summary>The gender the salutation stands for.</summary>
        public int Geschlechtid { get; private set; }

        /// <summary>True for a male salutation (Geschlechtid 1), false for a female one (2), null for others.</summary>
        public bool? IsMale
        {
            get { return Geschlechtid == 1 ? true : Geschlechtid == 2 ? (bool?)false : null; }
        }

        /// <summary>The salutation in an address (e.g. "Herrn").</summary>
        public string AnschriftAnrede { get; private set; }

        /// <summary>The opening of a letter (e.g. "Sehr geehrter Herr").</summary>
        public string BriefAnrede { get; private set; }

        /// <summary>The opening of a personal letter (e.g. "Lieber").</summary>
        public string BriefAnredePersoenlich { get; private set; }

        public override string ToString()
        {
            return Name;
        }
    }
}
