/*
 * Holds an export protocol: a summary with date, user name, file name and error list, plus wage
 * rows grouped by person. The constructors create every collection, and the properties return
 * those same lists, so callers fill them by adding items. PersonWageData copies a PersonData's
 * values as strings, and WageData formats one GarlatorLohnartDaten record as display text.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Jalbeno.Perso.Export
{
	/// <summary>
	/// Export-Protokoll für die verschiedenen Export-Plugins 
	/// </summary>
    public class WageExportProtocol
    {
        private readonly ProtocolSummary m_summary;
        private readonly IList<PersonWageData> m_personData;

        public WageExportProtocol()
        {
            m_summary = new ProtocolSummary();
            m_personData = new List<PersonWageData>();
        }

        public IList<PersonWageData> PersonData
        {
            get { return m_personData; }
        }

        public ProtocolSummary Summary
        {
            get { return m_summary; }
        }

        /// <summary>
        /// Header part of the protocol. Its errors list always exists, so callers can add to it
        /// without a null check.
        /// </summary>
        public class ProtocolSummary
        {
            private readonly IList<string> m_errors;

            public ProtocolSummary()
            {
                m_errors = new List<string>();
            }

            public DateTime ExportDate { get; set; }

            public string UserName { get; set; }

            public string FileName { get; set; }

            public IList<string> Errors
            {
                get { return m_errors; }
            }
        }

        public class PersonWageData
        {
            /// <summary>
            /// This is the same list the WageData property returns. Because the field is public,
            /// callers can also reach it directly.
            /// </summary>
            public readonly IList<WageData> m_wageData;

            /// <summary>
            /// Takes the name unchanged and turns both numbers into strings with their default
            /// ToString.
            /// </summary>
            public PersonWageData(PersonData personData)
            {
                Name = personData.PersonName;
                Id = personData.PersonNo.ToString();
                PersonalNumber = personData.PersonalNumber.ToString();

                m_wageData = new List<WageData>();
            }

            public String Name { get; private set; }

            public String Id { get; private set; }

            public String PersonalNumber { get; private set; }

            public IList<WageData> WageData
            {
                get { return m_wageData; }
            }
        }

        public class WageData
        {
            public string WageType { get; private set; }

            public string InfoType { get; private set; }

            public string Amount { get; private set; }

            public string NumHours { get; private set; }

            public string Period { get; private set; }

            public WageData(GARLATOR.GarlatorLohnartDaten data)
            {
                WageType = data.WageType;
                InfoType = data.Infotype;
                // Zero or negative amounts and hours become empty strings, and positive ones use
                // N2. For example, 1234.5 appears as 1,234.50 under an English culture.
                Amount = data.Amount > 0 ? data.Amount.ToString("N2") : string.Empty;
                NumHours = data.NumHours > 0 ? data.NumHours.ToString("N2") : string.Empty;
                Period = data.ValidityPeriod.ToString();
            }
        }
    }
}
