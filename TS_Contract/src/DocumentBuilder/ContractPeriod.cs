/*
 * Holds a contract's dates sorted by start and finds, among the cast dates, the first rehearsal,
 * first performance and last performance. Each lookup runs on first access and is then cached.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Jalbeno.DataClasses.Personal;

namespace Jalbeno.Contract.DocumentBuilder
{
    public class ContractPeriod
    {
        public ContractPeriod(IEnumerable<ts_DataPersContractDate> contractDates)
        {
            // With null input the list stays null, so the three date properties need non-null
            // dates.
            if (contractDates != null)
            {
                this.m_contractDates = contractDates.OrderBy(d => d.Start).ToList();
            }

            this.m_firstRehearsal = new Lazy<ts_DataPersContractDate>(() => this.m_contractDates.FirstOrDefault(d => d.IsCastDate && d.IsRehearsal));
            this.m_firstPerformance = new Lazy<ts_DataPersContractDate>(() => this.m_contractDates.FirstOrDefault(d => d.IsCastDate && !d.IsRehearsal));
            // On the start-sorted list, FindLast gives the latest-starting performance.
            this.m_lastPerformance = new Lazy<ts_DataPersContractDate>(() => this.m_contractDates.FindLast(d => d.IsCastDate && !d.IsRehearsal));
        }

        /// <summary>
        /// The constructor never sets this property, and the lookups use only the private sorted
        /// list.
        /// </summary>
        public IEnumerable<ts_DataPersContractDate> ContractDates { get; set; }

        public ts_DataPersContractDate FirstRehearsalDate
        {
            get { return this.m_firstRehearsal.Value; }
        }

        public ts_DataPersContractDate FirstPerformanceDate
        {
            get { return this.m_firstPerformance.Value; }
        }

        public ts_DataPersContractDate LastPerformanceDate
        {
            get { return this.m_lastPerformance.Value; }
        }

        private readonly List<ts_DataPersContractDate> m_contractDates;
        private readonly Lazy<ts_DataPersContractDate> m_firstRehearsal;
        private readonly Lazy<ts_DataPersContractDate> m_firstPerformance;
        private readonly Lazy<ts_DataPersContractDate> m_lastPerformance;
    }
}
