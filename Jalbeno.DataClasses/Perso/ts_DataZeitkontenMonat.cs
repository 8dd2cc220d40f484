using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework.Tools;

namespace Jalbeno.DataClasses.Perso
{
    /// <summary>One row of the table Zeitkontenmonat: a value of a time account of a contract in a month, of a kind (the month closing, a pay-out, a correction, a carry-forward ...).</summary>
    public partial class ts_DataZeitkontenMonat : ts_DataEditable
    {
        internal const string SelectSql = "SELECT t.ZkmId, t.VertragsNr, t.ZeitKtoNr, t.JahrMonat, t.ZmType, t.Wert, t.IsManualEntry, t.FromDifferentTimeAccountId, t.Note, t.Sort, t.LastModified, t.UserModified FROM Zeitkontenmonat t";

        internal ts_DataZeitkontenMonat(TsDBA connection) : base(connection)
        {
        }

        internal ts_DataZeitkontenMonat(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            ZeitkontenMonatID = Field<int>(record, 0);
            VertragsNr = Field<int>(record, 1);
            ZeitKtoNr = Field<int>(record, 2);
            int yearMonth = Field<int>(record, 3);
            Jahr = yearMonth / 100;
            Monat = yearMonth % 100;
            ZmType = Field<eZmType>(record, 4);
            Wert = Field<double>(record, 5);
            IsManualEntry = Field<bool>(record, 6);
            FromDifferentTimeAccountId = Field<int?>(record, 7);
            Bemerkung = Field<string>(record, 8);
            Sort = Field<int>(record, 9);
            MarkSaved();
        }

        protected override string Table { get { return "Zeitkontenmonat"; } }

        protected override string KeyColumn { get { return "ZkmId"; } }

        protected override string[] Columns
        {
            get { return new[] { "VertragsNr", "ZeitKtoNr", "JahrMonat", "ZmType", "Wert", "IsManualEntry", "FromDifferentTimeAccountId", "Note", "Sort" }; }
        }

        protected override object[] GetValues()
        {
            return new object[] { VertragsNr, ZeitKtoNr, JahrMonat, ZmType, Wert, IsManualEntry, FromDifferentTimeAccountId, Bemerkung, Sort };
        }

        protected override int Key
        {
            get { return ZeitkontenMonatID; }
            set { ZeitkontenMonatID = value; }
        }

        public int ZeitkontenMonatID { get; internal set; }

        public int VertragsNr { get; private set; }

        public int ZeitKtoNr { get; private set; }

        public int Jahr { get; internal set; }

        public int Monat { get; internal set; }

        public eZmType ZmType { get; set; }

        public double Wert { get; set; }

        public bool IsManualEntry { get; set; }

        public int? FromDifferentTimeAccountId { get; private set; }

        public string Bemerkung { get; set; }

        /// <summary>The note (the same as Bemerkung).</summary>
        public string Note
        {
            get { return Bemerkung; }
            set { Bemerkung = value; }
        }

        /// <summary>The order of values of the same month.</summary>
        public int Sort { get; set; }

        /// <summary>The month as year * 100 + month.</summary>
        public int JahrMonat
        {
            get { return Jahr * 100 + Monat; }
            set { Jahr = value / 100; Monat = value % 100; }
        }

        /// <summary>The kinds of month values.</summary>
        public enum eZmType
        {
            /// <summary>No kind (not stored).</summary>
            None = -1,
            /// <summary>The value of the month closing.</summary>
            [System.ComponentModel.Description("Month closing")]
            Abgerechnet = 0,
            /// <summary>A value computed by a year or cast closing.</summary>
            [System.ComponentModel.Description("Automatic")]
            Automatik = 1,
            /// <summary>A pay-out before the factor of the column.</summary>
            [System.ComponentModel.Description("Pay-out before the factor")]
            AuszahlungVor = 2,
            /// <summary>A pay-out after the factor of the column (booked negative).</summary>
            [System.ComponentModel.Description("Pay-out after the factor")]
            AuszahlungNachFormel = 3,
            [System.ComponentModel.Description("Correction")]
            Korrektur = 4,
            [System.ComponentModel.Description("Carry-forward")]
            Uebertrag = 5,
            [System.ComponentModel.Description("Year closing")]
            Yearcloser = 6,
            [System.ComponentModel.Description("Anniversary")]
            Jubiläum = 7,
            [System.ComponentModel.Description("Transfer")]
            TransferTravelTime = 8,
            [System.ComponentModel.Description("Month entry")]
            Monatsangabe = 9,
            [System.ComponentModel.Description("Calculation")]
            Berechnung = 10,
            [System.ComponentModel.Description("Pay-out")]
            Ausgabe = 11,
            [System.ComponentModel.Description("Manual")]
            Manuell = 12,
            [System.ComponentModel.Description("Edited")]
            EDIT = 13,
            [System.ComponentModel.Description("Effective wage")]
            LohnEffektiv = 14,
            [System.ComponentModel.Description("Wage supplement")]
            LohnZulage = 15,
            [System.ComponentModel.Description("Balance")]
            Balance = 16,
            [System.ComponentModel.Description("Corrected balance")]
            CorrectedBalance = 17,
            [System.ComponentModel.Description("Manual correction")]
            ManualCorrection = 18,
            [System.ComponentModel.Description("Bank holiday")]
            BankHoliday = 19,
            /// <summary>The target of a year (the debit the staff member owes).</summary>
            [System.ComponentModel.Description("Target of the year")]
            JahresSoll = 20,
            /// <summary>A value entered by hand on a contract (part 023's name of Manuell).</summary>
            Manual = Manuell,
            /// <summary>An equalization entered on a contract (part 023).</summary>
            [System.ComponentModel.Description("Equalization")]
            Equalization = 21,
            Unset = None,
            FreieText = Automatik,
            Salary = LohnEffektiv,
            SummiertUIT = Balance
        }

        public YearMonth YearMonth
        {
            get { return new YearMonth(Jahr, Monat); }
            set { Jahr = value.Year; Monat = value.Month; }
        }

        public ts_DataPersContract Contract
        {
            get { return new ts_DataPersContract_C(Connection, VertragsNr).FirstOrDefault(); }
            set { VertragsNr = value.VertragsNr; }
        }

        public ts_DataZeitkonten TimeAccount
        {
            get { return ts_evt.BasicCache.GetDataByPK<ts_DataZeitkonten>(ts_BasicData.Zeitkonten, ZeitKtoNr); }
            set { ZeitKtoNr = value.ZeitKtoNr; }
        }

        /// <summary>The account the value came from when it was booked into this one.</summary>
        public ts_DataZeitkonten FromDifferentTimeAccount
        {
            get { return FromDifferentTimeAccountId == null ? null : ts_evt.BasicCache.GetDataByPK<ts_DataZeitkonten>(ts_BasicData.Zeitkonten, FromDifferentTimeAccountId.Value); }
            set { FromDifferentTimeAccountId = value == null ? (int?)null : value.ZeitKtoNr; }
        }

        /// <summary>The value in hours, as the month closing stores it (on minute accounts too).</summary>
        public double WertUnitByAccount
        {
            get { return Wert; }
        }

        /// <summary>The value as the views enter it, in hours as the month closing stores it (on minute accounts too); an empty one (null) is 0.</summary>
        public float? ManualValue
        {
            get { return (float)WertUnitByAccount; }
            set { Wert = value ?? 0; }
        }
    }
}
