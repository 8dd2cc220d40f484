/*
 * Holds the settings for building a roster document; only the number of periods is fixed at
 * construction, while the start day and all other settings stay writable.
 */
using System;
using System.Collections.Generic;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Perso;

namespace Jalbeno.Perso.Print
{
    public class RosterDocumentBuilderConfiguration
    {
        public RosterDocumentBuilderConfiguration(DateTime startDay, int numberOfPeriodsToIssue)
        {
            NumberOfPeriodsToIssue = numberOfPeriodsToIssue;
            StartDay=startDay;
        }

        public int NumberOfPeriodsToIssue { get; private set; }

        /// <summary>
        /// Nullable, so an unset filter is distinct from any layer value.
        /// </summary>
        public ts_AuffLayer? LayerFilter { get; set; }
        public bool PrintFullHeaderOnEachPage { get; set; }
        public bool HeaderAsHeader { get; set; }
        public bool PrintMultipleDepartmentsAsOne { get; set; }

        public DateTime StartDay { get; set; }

        public bool? ShowOnlyTeamLeader { get; set; }

        /// <summary>
        /// The constructor does not set this, so it stays null until assigned.
        /// </summary>
        public IList<ts_DataDienstplanArten> Departments { get; set; }

        public ts_DataDPLayout Layout { get; set; }

        public ts_DataDienstplanEintragArt EintragArt { get; set; }
    }
}
