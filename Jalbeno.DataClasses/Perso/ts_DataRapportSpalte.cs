using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.CashCommand;

namespace Jalbeno.DataClasses.Perso
{
    /// <summary>One row of the table RapportSpalte: a column of a time sheet layout, the time account it sums and the account the month closing books it into.</summary>
    public partial class ts_DataRapportSpalte : ts_DataClass
    {
        internal const string SelectSql = "SELECT t.RapportSpalteID, t.RapportID, t.Sort, t.ZeitkontoNr, t.InAccountID, t.Lohnart, t.LohnBez, t.Faktor, t.NumberOfDays, t.ShowForward, t.FormulaSettings, t.WageTypeId, t.FromDifferentAccounts, t.NoPrintIfEmpty, t.LastModified, t.UserModified FROM RapportSpalte t";

        internal ts_DataRapportSpalte(TsDBA connection) : base(connection)
        {
        }

        internal ts_DataRapportSpalte(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            RapportSpalteID = Field<int>(record, 0);
            RapportID = Field<int>(record, 1);
            Sort = Field<int>(record, 2);
            ZeitkontoNr = Field<int>(record, 3);
            InAccountIDValue = Field<int?>(record, 4);
            Lohnart = Field<string>(record, 5);
            LohnBez = Field<string>(record, 6);
            Faktor = Field<float>(record, 7);
            NumberOfDays = Field<bool>(record, 8);
            ShowForward = Field<bool>(record, 9);
            NoPrintIfEmpty = Field<bool>(record, 13);
            FormulaSettings = Field<string>(record, 10);
            WageTypeId = Field<int?>(record, 11);
            FromDifferentAccountIds = Field<string>(record, 12);
        }

        public override int Value
        {
            get { return RapportSpalteID; }
        }

        public int RapportSpalteID { get; internal set; }

        public int RapportID { get; internal set; }

        public int Sort { get; internal set; }

        public int ZeitkontoNr { get; internal set; }

        internal int? InAccountIDValue { get; set; }

        /// <summary>The caption; "[period]" stands for the accounting period.</summary>
        public string Lohnart { get; internal set; }

        /// <summary>The second caption line.</summary>
        public string LohnBez { get; internal set; }

        public float Faktor { get; internal set; }

        /// <summary>The column counts days with a value instead of summing.</summary>
        public bool NumberOfDays { get; internal set; }

        public bool ShowForward { get; internal set; }

        /// <summary>The column is left out of the printout when it has no values.</summary>
        public bool NoPrintIfEmpty { get; internal set; }

        /// <summary>The reports (wage exports) a column goes to.</summary>
        [System.Flags]
        public enum Reports
        {
            Alle = 0,
            All = Alle,
            LohnErfassung = 1,
            Report2 = 2,
            Report3 = 4
        }

        /// <summary>The settings of the formula for this column (XML).</summary>
        public string FormulaSettings { get; internal set; }

        public int? WageTypeId { get; internal set; }

        /// <summary>The columns added to this one, as comma separated ids.</summary>
        internal string FromDifferentAccountIds { get; set; }

        /// <summary>The account the month closing books the column into; the column's own account when none is set.</summary>
        public int InAccountID
        {
            get { return InAccountIDValue ?? ZeitkontoNr; }
        }

        public ts_DataZeitkonten Zeitkonto
        {
            get { return ts_evt.BasicCache.GetDataByPK<ts_DataZeitkonten>(ts_BasicData.Zeitkonten, ZeitkontoNr); }
        }

        public ts_DataZeitkonten InAccount
        {
            get { return ts_evt.BasicCache.GetDataByPK<ts_DataZeitkonten>(ts_BasicData.Zeitkonten, InAccountID); }
        }

        public bool IsMinute
        {
            get { return Zeitkonto != null && Zeitkonto.IsMinute; }
        }

        public ts_DataWageType WageType
        {
            get { return WageTypeId == null ? null : new ts_DataWageType_C(Connection, WageTypeId.Value).FirstOrDefault(); }
        }

        /// <summary>The columns of the same layout whose values are added to this column.</summary>
        public IList<ts_DataRapportSpalte> FromDifferentAccounts
        {
            get
            {
                var ids = (FromDifferentAccountIds ?? string.Empty).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(int.Parse).ToList();
                ts_DataRapport rapport = ts_evt.BasicCache.GetData_C<ts_DataRapport_C>(ts_BasicData.Rapport).FirstOrDefault(r => r.RapportID == RapportID);
                return rapport == null ? new List<ts_DataRapportSpalte>() : rapport.RapportSpalte.Where(c => ids.Contains(c.RapportSpalteID)).ToList();
            }
        }
    }
}
