using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Personal;

namespace Jalbeno.DataClasses.Dispo
{
    /// <summary>One row of the table Buehne: a stage; its address and communication data are those of the person PersNr.</summary>
    [DataClass("Stages")]
    public partial class ts_DataBuehne : ts_DataClass
    {
        internal const string SelectSql = "SELECT t.Nr, t.Name, t.ExId, t.Plaeze, t.Sort, t.IsTourPerformanceStage, t.PersNr, t.Archiv, t.LastModified, t.UserModified FROM Buehne t";

        internal ts_DataBuehne(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            Nr = Field<int>(record, 0);
            Name = Field<string>(record, 1);
            ExId = Field<int?>(record, 2);
            Plaeze = Field<int>(record, 3);
            Sort = Field<int>(record, 4);
            IsTourPerformanceStage = Field<bool>(record, 5);
            PersNr = Field<int>(record, 6);
            Archiv = Field<bool>(record, 7);
        }

        public override int Value
        {
            get { return Nr; }
        }

        [Berichtsausgabe("Stage no.")]
        public int Nr { get; private set; }

        [Berichtsausgabe("Stage")]
        public string Name { get; private set; }

        /// <summary>The number of the stage in an external system.</summary>
        public int? ExId { get; private set; }

        [Berichtsausgabe("Seats")]
        public int Plaeze { get; private set; }

        public int Sort { get; private set; }

        public bool IsTourPerformanceStage { get; private set; }

        internal int PersNr { get; private set; }

        internal bool Archiv { get; private set; }

        public int StageId
        {
            get { return Nr; }
        }

        public ts_DataPersonal Person
        {
            get { return PersNr == 0 ? null : ts_evt.DataCache.GetDataByPK<ts_DataPersonal_C, ts_DataPersonal>(PersNr); }
        }

        /// <summary>
        /// The first communication entry of the given kind of the stage's person that is not secret (and,
        /// with commercialOnly, of a business type); an empty string when there is none.
        /// </summary>
        public string GetCommunicationData(ts_DataKomTyp.KomTyp type, bool commercialOnly)
        {
            if (Person == null)
            {
                return string.Empty;
            }
            ts_DataKom communication = Person.ComEntries.FirstOrDefault(k => !k.IsSecret && k.PersKTyp != null && k.PersKTyp.KTyp == type && (!commercialOnly || k.PersKTyp.IsCommercial));
            return communication == null ? string.Empty : communication.Eintrag;
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
