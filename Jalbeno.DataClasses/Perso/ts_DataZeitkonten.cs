using System;
using System.Data;
using System.Xml.Serialization;

namespace Jalbeno.DataClasses.Perso
{
    /// <summary>
    /// One row of the table ZeitKonten: a time account (working time, leave, sick days, bonuses,
    /// overtime ...). Its formula decides how the time sheets compute it; the settings of the formula
    /// are stored as XML together with the name of their class.
    /// </summary>
    public partial class ts_DataZeitkonten : ts_DataClass
    {
        internal const string SelectSql = "SELECT t.ZeitKtoNr, t.Name, t.Formula, t.Einheit, t.WoAbrechnung, t.IsCredit, t.IsFree, t.Priority, t.ExportTag, t.YearCloseTypeId, t.Sort, t.SettingsType, t.Settings, t.Module, t.LastModified, t.UserModified FROM ZeitKonten t";

        private object m_settings;
        private bool m_settingsRead;

        internal ts_DataZeitkonten(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            ZeitKtoNr = Field<int>(record, 0);
            Name = Field<string>(record, 1);
            Formula = Field<eFormula>(record, 2);
            Einheit = Field<zkEinheit>(record, 3);
            WoAbrechnung = Field<bool>(record, 4);
            IsCredit = Field<bool>(record, 5);
            IsFree = Field<bool>(record, 6);
            Priority = Field<int?>(record, 7);
            ExportTag = Field<string>(record, 8);
            YearCloseTypeId = Field<int?>(record, 9);
            Sort = Field<int>(record, 10);
            SettingsType = Field<string>(record, 11);
            Module = Field<ts_Module>(record, 13);
            SettingsXml = Field<string>(record, 12);
        }

        /// <summary>The formulas of time accounts.</summary>
        public enum eFormula
        {
            // The basic formulas of part 023's time account forwards.
            Standard = 0,
            Stechuhr = 1,
            ClassicNight = 2,
            Mibenix = 3,
            ARBZ_KRANKUNG = 100,
            AbsenceSum = 101,
            AnrechnungFreiesKonto = 102,
            Anwesenheit = 103,
            ArbeitszeitZeitkontoMinuten = 104,
            ArbeitszeitzuschlagNacht = 105,
            Ard = 106,
            Bereitschaftsdienst = 107,
            BlockDienstfreiAnspruch = 108,
            Dienstzeit = 109,
            Einsaetze_Zu_Min_30 = 110,
            FT_geleistet = 111,
            FT_geschuldet = 112,
            Feiertag = 113,
            Feiertage = 114,
            Ferienlohn = 115,
            FreiWochentag = 116,
            FreieTageAsFlexFreeMondaySunday = 117,
            Freizeit = 118,
            FreizeitFreie12Stunden = 119,
            FreizeitFreie18Stunden = 120,
            FreizeitTbzStunden = 121,
            FreizeitToZeitkontoFromFreei = 122,
            FreizeitToZeitkontoStunden = 123,
            FreizeitToZeitkontoTage = 124,
            FtSamstagOhneBZahlung = 125,
            FtSonntagMitBzahlung = 126,
            FtSonntagOhneBezahlung = 127,
            FtVorFtamSonntag = 128,
            FtVorFtamSonntagOhneBezahlung = 129,
            FtWerktagMitBZahlung = 130,
            FtWerktagOhneBZahlung = 131,
            FtZuschlag = 132,
            FtamWerktag = 133,
            Gleitzeit = 134,
            GrundUrlaubLtzDesAbschMonats = 135,
            IsAbsenceInFormulaValue = 136,
            IstZeitkonto = 137,
            Ist_Soll_Zeitersatz = 138,
            Jubilaeum = 139,
            KrankFortzAll = 140,
            Krankheit = 141,
            Lohnzulagen11Ausfall = 142,
            Lohnzulagen1Samstags = 143,
            Lohnzulagen2Produktabhängig = 144,
            Lohnzulagen2Sonntags = 145,
            Lohnzulagen3Nachtsoll = 146,
            Lohnzulagen4Inkonvenien = 147,
            LohnzulagenProduktabhängig = 148,
            MANUAL = 149,
            Nachtarbeit = 150,
            Normaleinsatz = 151,
            Overtime = 152,
            Qaus = 153,
            QuartalsWeise = 154,
            Qzur = 155,
            ReduzierungSchlafenszeit = 156,
            RuhepauseVorErfasst = 157,
            SollZeit = 158,
            SoloFreiend = 159,
            Std_ans = 160,
            StundenExtraFreierTag = 161,
            StundenJahresSchuld = 162,
            TageJahresSchuld = 163,
            TbzZeitkonto = 164,
            UeberStund = 165,
            Ueberstunden = 166,
            UrlFtzuschlag = 167,
            Urlaub = 168,
            UrlaubAKsJubilee = 169,
            UrlaubAnspruchImFormelnÜbertrag = 170,
            UrlaubFeiertagAmWerktagFt = 171,
            UrlaubKrankheit = 172,
            UrlaubSonntageFt = 173,
            VorkrankfortzahlungBonus = 174,
            WORK = 175,
            WochenSoll = 176,
            Wochenendzulage = 177,
            WochenendzulageWochenendeImPeriode = 178,
            WorkingHours = 179,
            Workingtime = WORK,
            YearCloseValue = 181,
            ZeitzuschlaegeC5 = 182,
            ZeitzuschlaegeC6 = 183,
            ZeitzuschlaegeC7 = 184,
            Zuschlaege1ArbeitAmSonntag = 185,
            Zuschlaege2 = 186,
            Zuschlaege5A21 = 187,
            Zuschlaege6A26 = 188,
            Zuschlaege7C3 = 189,
            Zuschlaege8C4 = 190,
            Zuschlaege9Vorfezu = 191,
            dlAnrechnungsZeitjahr = 192,
            dlAnrechnungsjahr = 193,
            dlAnrechnungveraenderbar = 194,
            drWeiterbildung = 195,
            ftTimeBetweenStartEndOfWork = 196,
            ftTimeWithBonus = 197,
            kompletteAK = 198,
            nt_ReplacementForUSoll = 199,
            nt_ReplacementForZA = 200,
            nt_ShiftsPerDayBonus = 201,
            nt_ShiftsPerDayBonusOnly = 202,
            RHOURS_PLUS = 203,
            RHOURS_MINUS = 204,
            YEAR_DEBIT_DAYS = 205,
            Schichttag = 206,
            Monthly = 207,
            Quarterly = 208,
            QuarterlyMonthPaid = 209,
            DayPlanFormelCalc = 210,
            AzKrGr = 211,
            AzKrNe = 212,
            FehlzeitAbrechnen = 213,
            GarantiestunTimeAccountW = 214,
            PeriodOfWork = 215,
            PeriodOfWorkWeek = 216,
            PlusMinusHoursInPeriod = 217,
            ThresholdBonus = 218,
            MyCashReportsOvertimeFormula15501200 = 219,
            Mehrarbeit = 220,
            FreieTageImMonat = 221,
            StandByDuty = 222,
            DebitHours = 223,
            _3012_UrlaubMitSZGTest = 224,
            HOLIDAYCURRENT = 225,
            Gesundschreiben_3011 = 226,
            /// <summary>The stage account: the services of the cast (chorus, ballet, orchestra), closed per year.</summary>
            Buehne = 227,
            Gesundschreibung_3011 = Gesundschreiben_3011,
            // The formulas whose values part 008 reckons (its IFormulaInformation classes).
            DifficultyBonusFormula = 227,
            SalaryOfDayFormula = 228,
            DebitReportFormula = 229,
            LEAVE = Urlaub,
            _3011_Urlaub = Urlaub,
            UrlaubFaktor = Urlaub,
            Sollzeit_Urlaub = Urlaub,
            QuoteBezogenUrlaubFaktor = UrlaubAnspruchImFormelnÜbertrag,
            SICK = Krankheit,
            _3010_KrankFortzahlung = Krankheit,
            Guthaben = IstZeitkonto,        }

        /// <summary>The unit an account counts in.</summary>
        public enum zkEinheit
        {
            Minuten = 0,
            Stunden = 1,
            Tage = 2,
            Currency = 3,
            /// <summary>A number of services.</summary>
            Einsaetze = 4,
            Zeit = Minuten,
            Waehrung = Currency,
            CHF = Currency
        }

        /// <summary>How the month values of an account come about.</summary>
        public enum AccountMonthType
        {
            Standard = 0,
            Individuell = 1
        }

        /// <summary>Whether the account keeps a value per month or per day.</summary>
        public enum zkType
        {
            Monatswert = 0,
            Tagwert = 1
        }

        /// <summary>The module the account belongs to; none for all.</summary>
        public ts_Module Module { get; private set; }

        public override int Value
        {
            get { return ZeitKtoNr; }
        }

        public int ZeitKtoNr { get; private set; }

        public string Name { get; private set; }

        public eFormula Formula { get; private set; }

        public zkEinheit Einheit { get; private set; }

        /// <summary>The account is settled by whole weeks (the billing month starts and ends with its weeks).</summary>
        public bool WoAbrechnung { get; private set; }

        /// <summary>The account is a credit: values booked to it count negative.</summary>
        public bool IsCredit { get; private set; }

        /// <summary>Absences on the account are free days.</summary>
        public bool IsFree { get; private set; }

        public int? Priority { get; private set; }

        /// <summary>The key under which wage exports write the account.</summary>
        public string ExportTag { get; private set; }

        /// <summary>The year closing kind of the account (ts_DataYearCloseType).</summary>
        public int? YearCloseTypeId { get; private set; }

        public int Sort { get; private set; }

        /// <summary>The full name of the settings class in Jalbeno.DataClasses (e.g. Jalbeno.DataClasses.Perso.TimeAccountSettings.FreeSettings).</summary>
        public string SettingsType { get; private set; }

        /// <summary>The settings as XML.</summary>
        public string SettingsXml { get; private set; }

        /// <summary>The account counts minutes.</summary>
        public bool IsMinute
        {
            get { return Einheit == zkEinheit.Minuten; }
        }

        /// <summary>The settings of the formula (read from SettingsXml as SettingsType); null when there are none.</summary>
        public object Settings
        {
            get
            {
                if (!m_settingsRead)
                {
                    m_settingsRead = true;
                    Type type = string.IsNullOrEmpty(SettingsType) ? null : typeof(ts_DataZeitkonten).Assembly.GetType(SettingsType);
                    if (type != null && !string.IsNullOrEmpty(SettingsXml))
                    {
                        using (var reader = new System.IO.StringReader(SettingsXml))
                        {
                            m_settings = new XmlSerializer(type).Deserialize(reader);
                        }
                    }
                }
                return m_settings;
            }
        }

        public ts_DataYearCloseType YearCloseType
        {
            get { return YearCloseTypeId == null ? null : ts_DataYearCloseType_C.Get(YearCloseTypeId.Value); }
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
