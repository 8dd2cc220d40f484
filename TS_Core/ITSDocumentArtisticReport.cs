using System;
using System.Collections.Generic;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Security;
using Jalbeno.Framework.Tools;

namespace Jalbeno.Core
{
    /// <summary>A report of the artistic output menu (a TSDocumentReportBase): shown for a period under its area, for the owner groups chosen.</summary>
    public interface ITSDocumentArtisticReport
    {
        /// <summary>The area the report is listed under.</summary>
        string Area { get; }

        Zeitraum Period { get; set; }

        /// <summary>Whether any period may be chosen (not only those GetPeriod offers).</summary>
        bool AllowFreePeriodSelection { get; }

        IList<ts_DataGroup> OwnerGroups { get; set; }

        /// <summary>The permission area whose owner groups the report offers; null for none.</summary>
        ts_DataUserGruppe.ts_Berechtigungsbereich? PermissionArea { get; }

        /// <summary>The periods offered (period, caption, season); null leaves the choice free.</summary>
        IList<Tuple<Zeitraum, string, ts_DataSpielzeit>> GetPeriod();

        void OnSeasonChanged(ts_DataSpielzeit season);
    }
}
