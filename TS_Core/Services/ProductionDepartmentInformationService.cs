/*
 * Reads and writes one department's notes on a production through the production's
 * DepartmentInfos, matched by department id and season number. Find does the matching for both
 * reading and saving. SaveNotes updates the entry it finds or fills a new one. Write permission is
 * separate and comes from the user's right in the department's group.
 */
using System.Linq;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Perso;
using Jalbeno.DataClasses.Security;

namespace Jalbeno.Core.Services
{
    /// <summary>The IProductionDepartmentInformationService the start registers: the departments' notes on productions in the table ProductionDepartmentInfo.</summary>
    public class ProductionDepartmentInformationService : IProductionDepartmentInformationService
    {
        public IProductionDepartmentInformation GetProductionDepartmentData(ts_DataStueck production, ts_DataDienstplanArten department)
        {
            return GetProductionDepartmentData(production, department, null);
        }

        public IProductionDepartmentInformation GetProductionDepartmentData(ts_DataStueck production, ts_DataDienstplanArten department, ts_DataSpielzeit season)
        {
            return Find(production, department, season);
        }

        /// <summary>Writes the notes of the department on the production for the season (null: for all seasons).</summary>
        public void SaveNotes(ts_DataDienstplanArten department, ts_DataStueck production, ts_DataSpielzeit season, string note, string note2)
        {
            // Production and department must not be null here: Find tolerates null, but the lines
            // below read their keys.
            ts_DataProductionDepartmentInfo info = Find(production, department, season) ?? new ts_DataProductionDepartmentInfo_C(ts_evt.aktConnection).GetNew();
            // The keys are set on every entry, which a new entry needs.
            info.Snr = production.SNr;
            info.DienstplanArtenID = department.DienstplanArtenID;
            info.SpzNr = season == null ? (int?)null : season.SpzNr;
            info.Note = note;
            info.Note2 = note2;
            string message;
            info.Save(out message);
            production.ResetDepartmentInfos();
        }

        /// <summary>Whether the user may write the disposition of the department's group.</summary>
        public bool HasWritePermission(ts_DataDienstplanArten department)
        {
            GroupRight right = ts_evt.Security.User.RightInGroup(department.Gruppe, ts_DataUserGruppe.ts_Berechtigungsbereich.Dispo);
            // Only ReadWrite and Full count; any other right gives false.
            return right == GroupRight.ReadWrite || right == GroupRight.Full;
        }

        private static ts_DataProductionDepartmentInfo Find(ts_DataStueck production, ts_DataDienstplanArten department, ts_DataSpielzeit season)
        {
            if (production == null || department == null)
                return null;
            int? seasonNumber = season == null ? (int?)null : season.SpzNr;
            // Season numbers compare as int?, so a null season matches only season-less entries,
            // and asking for season 3 doesn't fall back to the entry for all seasons.
            return production.DepartmentInfos.FirstOrDefault(i => i.DienstplanArtenID == department.DienstplanArtenID && i.SpzNr == seasonNumber);
        }
    }
}
