/*
 * Rebuilds one department's default work-plan roster entries for a period from personnel statuses.
 * Constructing the object with a department and period does all the work at once. It first deletes
 * existing default entries in that range. Then, for each status linked to the main-department
 * contracts, it creates and saves one entry per day, clipped to the period. Vacation and sickness
 * days get the gross working-time type, shortage days the net one, and a failed save does not stop
 * the loop.
 */
using System.Collections.Generic;
using System.Linq;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Perso;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework.Tools;

namespace Jalbeno.Perso.Management
{
    public class MergeAbsent
    {
        private readonly ts_DataDienstplanArten m_department;
        private readonly Zeitraum m_period;

        /// <summary>
        /// Merge reads both fields, so they must be set before it runs. Creating the object
        /// therefore already writes to the database.
        /// </summary>
        public MergeAbsent(ts_DataDienstplanArten department, Zeitraum period)
        {
            m_department = department;
            m_period = period;
            Merge();
        }

        /// <summary>
        /// This constructor never sets the department and period fields, so it does no work.
        /// </summary>
        public MergeAbsent()
        {
        }

        /// <summary>
        /// Rebuilds the entries for the department and period set by the constructor.
        /// </summary>
        private void Merge()
        {
            // FirstOrDefault returns null when no working-time type uses the formula. That null is
            // then what Azt1 receives for the matching statuses.
            var azTimeGross = ts_evt.BasicCache.GetData_C<ts_DataAZTypen_C>(ts_BasicData.AzTyp).FirstOrDefault(n => n.TimeAccount.Formula == ts_DataZeitkonten.eFormula.AzKrGr);

            var azTimeNetto = ts_evt.BasicCache.GetData_C<ts_DataAZTypen_C>(ts_BasicData.AzTyp).FirstOrDefault(n => n.TimeAccount.Formula == ts_DataZeitkonten.eFormula.AzKrNe);

            var eintragDefaultArbeit = ts_DataDienstplanEintragArt_C.GetArbeitsplan();

            IList<string> errorList = new List<string>();

            var contractsFilter = new ContractFilter
            {
                Department = m_department,
                Period = m_period,
                OnlyMainDepartment = true
            };

            // ToDictionary throws if two contracts share a PersNr. The dictionary maps each status
            // back to its contract when entries are built.
            var contracts = new ts_DataPersContract_C(ts_evt.aktConnection, contractsFilter).ToDictionary(n => n.PersNr);

            var persStati = new ts_DataPersStatus_C(ts_evt.aktConnection,
                                                    new PersStatusFilter
                                                    {
                                                        Contracts = contracts.Values,
                                                        Period = m_period
                                                    });

            // Used only to create new entries through GetNew.
            var dbDPM = new ts_DataDienstplanEintrag_C(ts_evt.aktConnection, -1);

            // Existing default entries in this department and period are removed before inserting,
            // so a second run replaces entries instead of adding them again.
            ts_DataDienstplanEintrag_C.Delete(eintragDefaultArbeit, ts_evt.aktConnection, m_department, m_period);

            foreach (var persStatus in persStati)
            {
                // Clips the status range to the merge period. A status running from the 20th of
                // the previous month to the 10th, merged over a period starting on the 1st, yields
                // days 1 through 10.
                Zeitraum zeitpunkt = new Zeitraum(persStatus.Start < m_period.Start ? m_period.Start : persStatus.Start, persStatus.End > m_period.End ? m_period.End : persStatus.End);

                foreach (System.DateTime datum in zeitpunkt.Days)
                {
                    ts_DataDienstplanEintrag newEintrag = dbDPM.GetNew();
                    newEintrag.Datum = datum;
                    newEintrag.DienstplaneintragArt = eintragDefaultArbeit;
                    newEintrag.Vertrag = contracts[persStatus.PersNr];

                    // Statuses of any other kind still get an entry, but Azt1 is left as GetNew
                    // set it.
                    if (persStatus.StatusTyp.StatusArt == eStatusArt.Urlaub ||
                        persStatus.StatusTyp.StatusArt == eStatusArt.Krank)
                    {
                        newEintrag.Azt1 = azTimeGross;
                    }
                    else if (persStatus.StatusTyp.StatusArt == eStatusArt.Shortage)
                    {
                        newEintrag.Azt1 = azTimeNetto;
                    }

                    string error;
                    // A failed save records its error message, and the loop continues with the
                    // next day.
                    if (!newEintrag.Save(out error))
                    {
                        errorList.Add(error);
                    }
                }
            }
        }
    }
}
