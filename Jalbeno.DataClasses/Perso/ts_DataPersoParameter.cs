using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Xml.Serialization;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Perso.DutyRosterPolicies;

namespace Jalbeno.DataClasses.Perso
{
    /// <summary>One row of the table PersoParameter: the rules of a kind of staff contracts (night and Saturday times, rest periods, breaks, overtime, the time sheet layout).</summary>
    public partial class ts_DataPersoParameter : ts_DataClass
    {
        internal const string SelectSql = "SELECT t.PersoParameterID, t.Name, t.RapportID, t.BegNachtAz, t.EndeNachtAz, t.BegSamAz, t.NightTimeSleepMinutes, t.NightTimeSleepMinutesExtraFee, t.MaxWorkingTime, t.Check24HourMaxWorkingTime, t.RuhezeitFrei, t.GarantiestundenE, t.ZeitkontoBerechnungE, t.FreeDaysPerWeek, t.UrlaubTageWo, t.TBZUrlKrk, t.TBZFt, t.OvertimePremiumIsFixValue, t.OvertimePremiumDiffFromWeekWorkingMinutes, t.BreakRules, t.Policies, t.MinShiftMinutes, t.LastModified, t.UserModified FROM PersoParameter t";

        internal ts_DataPersoParameter(TsDBA connection) : base(connection)
        {
        }

        internal ts_DataPersoParameter(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            PersoParameterID = Field<int>(record, 0);
            Name = Field<string>(record, 1);
            RapportID = Field<int?>(record, 2);
            BegNachtAz = Field<float>(record, 3);
            EndeNachtAz = Field<float>(record, 4);
            BegSamAz = Field<float>(record, 5);
            NightTimeSleepMinutes = Field<int>(record, 6);
            NightTimeSleepMinutesExtraFee = Field<int>(record, 7);
            MaxWorkingTime = Field<int>(record, 8);
            Check24HourMaxWorkingTime = Field<bool>(record, 9);
            RuhezeitFrei = Field<bool>(record, 10);
            GarantiestundenE = Field<ts_UeberStdZu>(record, 11);
            ZeitkontoBerechnungE = Field<ZeitkontoBerechnung>(record, 12);
            FreeDaysPerWeek = Field<float>(record, 13);
            UrlaubTageWo = Field<bool>(record, 14);
            TBZUrlKrk = Field<bool>(record, 15);
            TBZFt = Field<bool>(record, 16);
            OvertimePremiumIsFixValue = Field<bool>(record, 17);
            OvertimePremiumDiffFromWeekWorkingMinutes = Field<int>(record, 18);
            BreakRulesXml = Field<string>(record, 19);
            PoliciesXml = Field<string>(record, 20);
            MinShiftMinutes = Field<int>(record, 21);
        }

        public override int Value
        {
            get { return PersoParameterID; }
        }

        public int PersoParameterID { get; internal set; }

        public string Name { get; internal set; }

        public int? RapportID { get; internal set; }

        /// <summary>The start of the night time as hours of the day (e.g. 22.0).</summary>
        public float BegNachtAz { get; internal set; }

        /// <summary>The end of the night time as hours of the day (e.g. 6.0).</summary>
        public float EndeNachtAz { get; internal set; }

        /// <summary>The start of the Saturday bonus time as hours of the day.</summary>
        public float BegSamAz { get; internal set; }

        /// <summary>The least rest between the shifts of two days.</summary>
        public int NightTimeSleepMinutes { get; internal set; }

        /// <summary>A rest below this earns the rest bonus.</summary>
        public int NightTimeSleepMinutesExtraFee { get; internal set; }

        /// <summary>The most working minutes of a day (and of any 24 hours).</summary>
        public int MaxWorkingTime { get; internal set; }

        public bool Check24HourMaxWorkingTime { get; internal set; }

        /// <summary>The rest period is also checked across a free day.</summary>
        public bool RuhezeitFrei { get; internal set; }

        public ts_UeberStdZu GarantiestundenE { get; internal set; }

        public ZeitkontoBerechnung ZeitkontoBerechnungE { get; internal set; }

        public float FreeDaysPerWeek { get; internal set; }

        /// <summary>Leave counts on every weekday, also without working time.</summary>
        public bool UrlaubTageWo { get; internal set; }

        public bool TBZUrlKrk { get; internal set; }

        public bool TBZFt { get; internal set; }

        public bool OvertimePremiumIsFixValue { get; internal set; }

        public int OvertimePremiumDiffFromWeekWorkingMinutes { get; internal set; }

        internal string BreakRulesXml { get; set; }

        internal string PoliciesXml { get; set; }

        /// <summary>The shortest a shift may be (0: no check).</summary>
        public int MinShiftMinutes { get; internal set; }

        /// <summary>When overtime above the guaranteed hours is paid.</summary>
        public enum ts_UeberStdZu
        {
            nach_Monatsende = 0,
            nach_160_Std = 1,
            WP = 2,
            UndBetraegeAusZyklenUebertragenUndAbbauen = 3
        }

        /// <summary>What the time accounts of a contract are computed from.</summary>
        public enum ZeitkontoBerechnung
        {
            DutyRoster = 0,
            WorkflowReport = 1
        }

        /// <summary>A break rule: after AfterWorkingMinutes of work a break of DurationMinutes is due.</summary>
        public class Break
        {
            public int AfterWorkingMinutes { get; set; }

            public int DurationMinutes { get; set; }
        }

        /// <summary>The break rules, ordered by the working minutes they apply after.</summary>
        [XmlRoot("BreakRules")]
        public class BreakRules
        {
            public BreakRules()
            {
                Break = new List<Break>();
            }

            [XmlElement("Break")]
            public List<Break> Break { get; set; }
        }

        private BreakRules m_breakRules;
        private DutyRosterPolicySettings m_policySettings;

        public BreakRules BreakRulesSettings
        {
            get
            {
                if (m_breakRules == null)
                {
                    m_breakRules = string.IsNullOrEmpty(BreakRulesXml) ? new BreakRules() : Deserialize<BreakRules>(BreakRulesXml);
                    m_breakRules.Break = m_breakRules.Break.OrderBy(b => b.AfterWorkingMinutes).ToList();
                }
                return m_breakRules;
            }
        }

        /// <summary>The validation rules of the duty roster for the contracts; null when there are none.</summary>
        public DutyRosterPolicySettings PolicySettings
        {
            get { return m_policySettings ?? (string.IsNullOrEmpty(PoliciesXml) ? null : (m_policySettings = Deserialize<DutyRosterPolicySettings>(PoliciesXml))); }
        }

        /// <summary>The time sheet layout.</summary>
        public ts_DataRapport Rapport
        {
            get { return RapportID == null ? null : ts_evt.BasicCache.GetData_C<ts_DataRapport_C>(ts_BasicData.Rapport).FirstOrDefault(r => r.RapportID == RapportID.Value); }
        }

        private static T Deserialize<T>(string xml)
        {
            using (var reader = new System.IO.StringReader(xml))
            {
                return (T)new XmlSerializer(typeof(T)).Deserialize(reader);
            }
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
