/*
 * Carries one CSV row of absence data for a person, built from a report entry. FromAzt1 reads the
 * entry's first absence type and count, and FromAzt2 reads the second, so one entry yields up to
 * two objects that share its Von to Bis period. Each returns null when its type is missing or its
 * count is zero or less, and the provider writes a row only for non-null results.
 */
using Jalbeno.Core.Export;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework.Annotations;
using Jalbeno.Framework.Tools;
using Jalbeno.DataClasses.Interfaces;

namespace Jalbeno.Perso.Export.Provider.AbsentData_1_1 {
    internal class AbsentExportData {
        [NotNull]
        public ts_DataPersonal Person { get; private set; }

        [NotNull]
        public IAbsentStatus AbsentStatus { get; private set; }

        public Zeitraum Period { get; set; }

        public double NumDays { get; set; }

        [CanBeNull]
        public string AdditionalData { get; set; }

        public static AbsentExportData FromAzt1(
            ts_DataPersonal person,
            Jalbeno.Perso.Report.UrlaubsReportData.Eintrag entry) {
            // Example: Aztyp1 set with Anzahl1 = 0.5 gives a row with NumDays 0.5, while Anzahl1 =
            // 0 gives null.
            if (entry.Aztyp1 == null || entry.Anzahl1 <= 0) return null;
            // AdditionalData takes the time account's ExportTag, or null when the absence type has
            // no time account.
            var result = new AbsentExportData {
                AbsentStatus = entry.Aztyp1,
                NumDays = entry.Anzahl1,
                Period = new Zeitraum( entry.Von, entry.Bis ),
                Person = person,
                AdditionalData = entry.Aztyp1.TimeAccount == null ? null : entry.Aztyp1.TimeAccount.ExportTag
            };
            return result;
        }

        public static AbsentExportData FromAzt2(
            ts_DataPersonal person,
            Jalbeno.Perso.Report.UrlaubsReportData.Eintrag entry)
        {
            // Mirrors FromAzt1 for the second type, with the same null rule applied to Aztyp2 and
            // Anzahl2.
            if (entry.Aztyp2 == null || entry.Anzahl2 <= 0) return null;
            var result = new AbsentExportData {
                AbsentStatus = entry.Aztyp2,
                NumDays = entry.Anzahl2,
                Period = new Zeitraum(entry.Von, entry.Bis),
                Person = person,
                AdditionalData = entry.Aztyp2.TimeAccount == null ? null : entry.Aztyp2.TimeAccount.ExportTag
            };
            return result;
        }
    }
}
