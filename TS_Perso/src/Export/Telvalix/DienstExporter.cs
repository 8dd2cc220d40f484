/*
 * Writes one export line per planned shift for the chosen departments and month. The constructor
 * resolves two plan-entry kinds and the free-day account. ExportToFile calls LoadData to query
 * actual and target entries, then enumerates the lazy iterator FetchDataEntry. For each entry the
 * iterator validates the person's personnel number, logs a failure once to ErrorLog, and fills a
 * DienstDatensatz for each of three shifts. Entries with one work shift go through
 * FetchSchichtData; entries with more go through FetchSchichtDataGt, which spreads the entry's
 * total break over the shifts. Progress is raised per entry and once more at 100.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Jalbeno.DataClasses.Perso;
using Jalbeno.DataClasses.Global;
using Jalbeno.Framework.Tools;
using Jalbeno.Perso.Properties;

namespace Jalbeno.Perso.Export.Telvalix
{
    public class DienstExporter
    {
        /// <summary>
        /// The whole export month built from the YearMonth; both queries in LoadData filter on it.
        /// </summary>
        private readonly Zeitraum m_exportPeriode;
        private readonly ts_DataDienstplanArten[] m_abteilungen;
        /// <summary>
        /// Plan-entry kind looked up by key 0; LoadData reads the exported entries with it.
        /// </summary>
        private readonly ts_DataDienstplanEintragArt m_arbeitsplan;
        /// <summary>
        /// Plan-entry kind looked up by key 1; its entries only supply start times in
        /// FetchAztSchichtData.
        /// </summary>
        private readonly ts_DataDienstplanEintragArt m_sollplan;
        /// <summary>
        /// Compared with the account of each time type in FetchAztSchichtData; a match gets the
        /// shift mark "-".
        /// </summary>
        private readonly ts_DataZeitkonten m_freikonto;

        /// <summary>
        /// Persons, by PersNr, whose personnel number failed to parse. It is recreated in each
        /// ExportToFile and checked before any other work on an entry, so each such person is
        /// logged once.
        /// </summary>
        private HashSet<int> m_badPersonIds;

        private ts_DataDienstplanEintrag_C m_dpeIstDaten;
        /// <summary>
        /// Target entries for the same departments and month, unsorted; FetchAztSchichtData
        /// searches them linearly.
        /// </summary>
        private ts_DataDienstplanEintrag_C m_dpeSollDaten;

        // ReSharper disable ConvertToAutoProperty
        private StringBuilder m_errorLog;
        // ReSharper restore ConvertToAutoProperty		

        public event ExportProgressEventHandler ExportProgressChanged;

        /// <summary>
        /// Startet einen neuen Exporter
        /// </summary>
        /// <param name="abteilungen">Abteilungen, die exportiert werden sollen</param>
        /// <param name="exportMonat">Monat, der exportiert werden soll</param>
        public DienstExporter(ts_DataDienstplanArten[] abteilungen, YearMonth exportMonat)
        {
            // Rejects a null department array up front; an empty array is accepted and passed on
            // to the filters.
            if (abteilungen == null)
            {
                throw new ArgumentNullException("abteilungen");
            }

            m_abteilungen = abteilungen;
            m_exportPeriode = new Zeitraum(exportMonat);
            m_arbeitsplan = ts_evt.BasicCache.GetDataByPK<ts_DataDienstplanEintragArt>(ts_BasicData.DienstplanEintragArt, 0);
            m_freikonto = ts_DataZeitkonten_C.GetFreeDay();
            m_sollplan = ts_evt.BasicCache.GetDataByPK<ts_DataDienstplanEintragArt>(ts_BasicData.DienstplanEintragArt, 1);
        }

        /// <summary>
        /// Holds the contract currently being processed and its parsed personnel number; a null
        /// PersNr makes FetchDataEntry skip the entry.
        /// </summary>
        private struct PersonInfo
        {
            // ReSharper disable UnusedAutoPropertyAccessor.Local
            public int ContractNr { get; set; }
            public int? PersNr { get; set; }
            // ReSharper restore UnusedAutoPropertyAccessor.Local
        }

        #region Arbeitszeit nach Geschaeftsordnung (alle relevanten Eintraege werden zusammengefasst)
        /// <summary>
        /// Holt die Daten, die für einen Eintrag anhand des ClassIds relevant sind.
        /// Speichert die gefetchten Daten im uebergebenen Record.
        /// </summary>   
        /// <param name="dpe">Der zu bearbeitende Dienstplaneintrag.</param>
        /// <param name="schicht">Die zu betrachtende Schicht.</param>
        /// /// <param name="data">Der zu fuellende Datensatz.</param>
        private static void FetchAzSchichtGt(ts_DataDienstplanEintrag dpe, ts_Schicht schicht,ref DienstDatensatz data, bool addRest, ref int restAzMitPause)
        {
            // Fills one working shift of a multi-shift entry. restAzMitPause arrives as the sum of
            // all working-shift lengths including breaks, and dpe.WorkingMinutes is the entry's
            // net total. Their difference is the break still to place; it goes into the first
            // shift where it is positive, and restAzMitPause then drops to the net total so later
            // shifts see no break.
            var zeitraum = dpe.GetPeriodOfShift(schicht).Value;
            data.BeginnArbeit = zeitraum.Start;
            data.EndeArbeit = zeitraum.End;
            data.Schichtkennzeichen = "DPL";

            // Shift length including any break, rounded to the nearest whole minute by
            // Convert.ToInt32.
            var arbeitszeitMitPause = Convert.ToInt32(zeitraum.GetTimeSpan().TotalMinutes);
            var neueArbeitszeit = dpe.WorkingMinutes; 
            var neuePause = restAzMitPause - neueArbeitszeit;

            

            // Example: shifts 08:00–12:00 and 13:00–17:00 give 480 with 450 net minutes. The first
            // shift gets a 30-minute break from 08:01 and 210 minutes, and restAzMitPause becomes
            // 450. The second shift gets 240 minutes and no break, 450 in total.
            if (neueArbeitszeit > 0 && neuePause > 0)
            {
                data.BeginnPause = data.BeginnArbeit.Value.AddMinutes(1);
                data.EndePause = data.BeginnPause.Value.AddMinutes(neuePause);
                data.Pausenzeit = neuePause;
                data.Arbeitszeit = arbeitszeitMitPause - neuePause;
                restAzMitPause = neueArbeitszeit;
            }
            else if(neueArbeitszeit == 0 ) 
            {
               // An entry with zero net minutes exports every working shift with no work and no
               // break.
               data.BeginnPause = null;
               data.EndePause = null;
               data.Pausenzeit = 0;
               data.Arbeitszeit = 0;
            }
            else
            {
                data.BeginnPause = null;
                data.EndePause = null;
                data.Pausenzeit = 0;
                data.Arbeitszeit = arbeitszeitMitPause;
                if(addRest)
                {
                    // On the last working shift a negative difference is added back: with 500 net
                    // minutes against 480, the first shift keeps 240 and the last gets 240 + 20 =
                    // 260.
                    data.Arbeitszeit = data.Arbeitszeit + ( -1 * neuePause);
                }
            }          
            
        }
        #endregion

        #region Arbeitszeit nach Arbeitsplan - Soll unberücksichtigt
        /// <summary>
        /// Holt die Daten, die für einen Eintrag anhand des ClassIds relevant sind.
        /// Speichert die gefetchten Daten im uebergebenen Record.
        /// </summary>   
        /// <param name="dpe">Der zu bearbeitende Dienstplaneintrag.</param>
        /// <param name="schicht">Die zu betrachtende Schicht.</param>
        /// /// <param name="data">Der zu fuellende Datensatz.</param>
        private static void FetchAzSchicht(ts_DataDienstplanEintrag dpe, ts_Schicht schicht, ref DienstDatensatz data)
        {
            // Variant for a single work shift: the break is the shift length minus the entry's net
            // minutes. For example 08:00–17:00 is 540 minutes; with 480 net minutes the break runs
            // 60 minutes from 08:01 to 09:01.
            var zeitraum = dpe.GetPeriodOfShift(schicht).Value;
            data.BeginnArbeit = zeitraum.Start;
            data.EndeArbeit = zeitraum.End;
            data.Schichtkennzeichen = "DPL";

            var arbeitszeitMitPause = Convert.ToInt32(zeitraum.GetTimeSpan().TotalMinutes);
            var arbeitszeitOhnePause = dpe.WorkingMinutes;
            var pausenzeit = arbeitszeitMitPause - arbeitszeitOhnePause;

            if (arbeitszeitOhnePause > 0 && pausenzeit > 0)
            {
                data.BeginnPause = data.BeginnArbeit.Value.AddMinutes(1);
                data.EndePause = data.BeginnPause.Value.AddMinutes(pausenzeit);
                data.Pausenzeit = pausenzeit;
            }
            else
            {
                // No break when net minutes are zero or the shift is not longer than them;
                // Pausenzeit is then null, whereas FetchAzSchichtGt writes 0.
                data.BeginnPause = null;
                data.EndePause = null;
                data.Pausenzeit = null;
            }

            // Arbeitszeit is the entry's net minutes in both branches.
            data.Arbeitszeit = arbeitszeitOhnePause;
        }
        #endregion

        /// <summary>
        /// Null until an export has started; FetchDataEntry replaces it at the start of each
        /// enumeration, so it only holds the latest export's messages.
        /// </summary>
        public StringBuilder ErrorLog
        {
            get { return m_errorLog; }
        }

        public void ExportToFile(string fileName)
        {
            // LoadData must run and m_badPersonIds must exist before the iterator starts.
            // FetchDataEntry is lazy, so its body, including the error-log reset, only runs inside
            // the foreach below.
            LoadData();

            // Jene Personen speichern, die schon im Fehlerlog eingetragen worden sind
            m_badPersonIds = new HashSet<int>();

            // Overwrites any existing file and writes with the system's default encoding.
            using (var sw = new StreamWriter(fileName, false, Encoding.Default))
            {
                foreach (var dataRecord in FetchDataEntry())
                {
                    // Each record is written before the iterator resumes and refills regel for the
                    // next shift.
                    sw.WriteLine(dataRecord.ToString());
                }
            }
        }

        private void LoadData()
        {
            // Actual entries, sorted by department and person, which keeps a person's entries
            // together for the per-contract check in FetchDataEntry.
            m_dpeIstDaten = new ts_DataDienstplanEintrag_C(ts_evt.aktConnection,
                new DienstplanFilter(m_exportPeriode)
                {
                    DienstplanEintragArt = m_arbeitsplan,
                    Departments = m_abteilungen,
                    Sortby = DienstplanFilter.Sort.ByAbteilungUndPerson
                });

            m_dpeSollDaten = new ts_DataDienstplanEintrag_C(ts_evt.aktConnection,
                new DienstplanFilter(m_exportPeriode)
                {
                    DienstplanEintragArt = m_sollplan,
                    Departments = m_abteilungen,
                });
        }

        #region FetchData
        /// <summary>
        /// Nimmt den übergebenen Dienstplaneintrag und fetcht die Daten der gewünschten Schicht.
        /// Die Daten werden in den übergebenen Record gefüllt.
        /// </summary>
        /// <param name="dpe">Der zu betrachtende Dienstplaneintrag.</param>
        /// <param name="schicht">Die zu betrachtende Schicht.</param>
        /// <param name="data">Der zu füllende Datensatz.</param>
        /// <returns>True, falls <see cref="DienstDatensatz"/> mit Daten gefüllt wurde</returns>
        private bool FetchSchichtData(ts_DataDienstplanEintrag dpe, ts_Schicht schicht, ref DienstDatensatz data)
        {
            // Planned working time takes precedence over a working-time type; a shift that is
            // neither returns false and the caller yields nothing for it.
            if (dpe.IstArbeitszeit(schicht))
            {
                FetchAzSchicht(dpe, schicht, ref data);
                return true;
            }
            if (dpe.IstArbeitszeitTyp(schicht))
            {
                FetchAztSchichtData(dpe, schicht, ref data);
                return true;
            }
            return false;
        }

        #region FetchData (Mehrschichtig GT)

        /// <summary>
        /// Nimmt den übergebenen Dienstplaneintrag und fetcht die Daten der gewünschten Schicht.
        /// Die Daten werden in den übergebenen Record gefüllt.
        /// </summary>
        /// <param name="dpe">Der zu betrachtende Dienstplaneintrag.</param>
        /// <param name="schicht">Die zu betrachtende Schicht.</param>
        /// <param name="data">Der zu füllende Datensatz.</param>
        /// <returns>True, falls <see cref="DienstDatensatz"/> mit Daten gefüllt wurde</returns>
        private bool FetchSchichtDataGt(ts_DataDienstplanEintrag dpe, ts_Schicht schicht, ref DienstDatensatz data, bool addRest, ref int restAz)
        {
            // Same decision as FetchSchichtData, but working shifts share the break remainder
            // restAz; time-type shifts leave it unchanged.
            if (dpe.IstArbeitszeit(schicht))
            {
                FetchAzSchichtGt(dpe, schicht, ref data, addRest, ref restAz);
                return true;
            }
            if (dpe.IstArbeitszeitTyp(schicht))
            {
                FetchAztSchichtData(dpe, schicht, ref data);
                return true;
            }
            return false;
        }

        #endregion

        private void FetchAztSchichtData(ts_DataDienstplanEintrag dpe, ts_Schicht schicht, ref DienstDatensatz data)
        {                   
            // For a time-type shift only the minutes are known, so begin and end are derived below
            // and no break is reported.
            var azTyp = dpe.GetAzTyp(schicht); 
            data.Arbeitszeit = dpe.GetWorkingMinutes(schicht);
            data.BeginnArbeit = null;
            data.EndeArbeit = null;
            data.BeginnPause = null;
            data.EndePause = null;
            data.Pausenzeit = null;

            // Types booked to the free-day account get "-" instead of their export name.
            if (azTyp.TimeAccount == m_freikonto)
            {
                data.Schichtkennzeichen = "-";
            }
            else
            {
                data.Schichtkennzeichen = azTyp.GetExportName();
            }

            // With zero minutes, begin and end stay null.
            if (data.Arbeitszeit > 0)
            {
                var dpeDay = dpe.Datum.Date;

                // Looks for the target entry of the same day and contract; if it has working time
                // in the same shift, its start is used.
                var dpeSoll = m_dpeSollDaten.FirstOrDefault(e => e.Datum.Date.Equals(dpeDay)  && e.VertragsNr == dpe.VertragsNr);
                if (dpeSoll != null && dpeSoll.IstArbeitszeit(schicht))
                {
                    data.BeginnArbeit = dpeSoll.GetPeriodOfShift(schicht).Value.Start;
                }
                else
                {
                    // Otherwise a 07:00 time on day 1/1/1 is used, so 480 minutes yield 07:00 to
                    // 15:00.
                    data.BeginnArbeit = new DateTime(1,1,1,7,0,0);
                }
                data.EndeArbeit = data.BeginnArbeit.Value.AddMinutes(data.Arbeitszeit);
            }
        }

        /// <summary>
        /// Holt alle Daten des Dienstplans, der exportiert werden soll, und verarbeitet diese weiter.
        /// </summary>              
        /// <returns>Liste mit den fertigen Datensaetzen fuer den Export</returns>
        private IEnumerable<DienstDatensatz> FetchDataEntry()
        {
            // Runs at the first MoveNext, not when ExportToFile is called.
            m_errorLog = new StringBuilder(256);
            var person = new PersonInfo();

            // Every entry is examined for these three shifts only.
            var schichten = new[] { ts_Schicht.Schicht1, ts_Schicht.Schicht2, ts_Schicht.Schicht3 };
            var count = m_dpeIstDaten.Count;            
            var i = 0;
            foreach (var dpe in m_dpeIstDaten)
            {
                i++;
                // Integer percentage, e.g. entry 1 of 3 reports 33; the loop body only runs when
                // count is above zero.
                var percent = i * 100 / count;
                OnExportProgressChanged(null, percent);

                var pers = dpe.Vertrag.Person;
                var persNr = pers.PersNr;

                // Once a person is logged for a bad personnel number, entries on all of that
                // person's contracts are skipped.
                if (m_badPersonIds.Contains(persNr))
                {
                    continue;
                }

                // ReSharper disable once ConvertIfStatementToSwitchStatement
                if (person.ContractNr != dpe.VertragsNr)
                {
                    // Parsed only when the contract changes. For example "00123" gives 123; a
                    // value that is not an int logs the person's name and a message, followed by a
                    // blank line.
                    person.ContractNr = dpe.VertragsNr;
                    int x;
                    if (int.TryParse(dpe.Vertrag.Person.PersonnelNo, out x))
                    {
                        person.PersNr = x;
                    }
                    else
                    {
                        m_errorLog.AppendLine(dpe.Vertrag.PersonName);
                        m_errorLog.AppendLine(Resources.DienstExporter_InvalidPersonellNumber);
                        m_errorLog.AppendLine();
                        person.PersNr = null;
                        m_badPersonIds.Add(persNr);
                    }
                }
                // Covers the remaining entries of the current contract after a failed parse.
                if (!person.PersNr.HasValue)
                {
                    continue;
                }
                // One record per entry, refilled for each shift; personnel number and date stay
                // the same across shifts.
                var regel = new DienstDatensatz {Personalnummer = person.PersNr.Value, Datum = dpe.Datum};
                var fetchSchicht = false;

                //Wenn mehr als 1 Schicht vorhanden sind
                if (dpe.CountWorkShifts > 1)
                {                    
                    // The first loop sums the lengths of all working-time shifts and counts them;
                    // the second decrements the count after each working-time shift only, so
                    // addRest is true exactly on the last working shift.
                    var restArbeitszeitMitPause = 0;
                    var restArbeitszeit = 0;

                    foreach (var item in schichten)
                    {
                        if (dpe.IstArbeitszeit(item))
                        {
                            // Sums full shift lengths including breaks; FetchAzSchichtGt subtracts
                            // the entry's net minutes from this total.
                            restArbeitszeitMitPause += Convert.ToInt32(dpe.GetPeriodOfShift(item).Value.GetTimeSpan().TotalMinutes);
                            restArbeitszeit++;
                        }                        
                    }

                    foreach (var schicht in schichten)
                    {
                        fetchSchicht = FetchSchichtDataGt(dpe, schicht, ref regel, restArbeitszeit==1, ref restArbeitszeitMitPause);
                        if (dpe.IstArbeitszeit(schicht))
                        {
                            restArbeitszeit--;
                        }
                        if (fetchSchicht)
                        {
                            yield return regel;
                        }                        
                    }
                }
                else
                {
                    // Single-work-shift entries: each shift is handled on its own, with the break
                    // derived in FetchAzSchicht.
                    foreach (var schicht in schichten)
                    {
                        fetchSchicht = FetchSchichtData(dpe, schicht, ref regel);
                        if (fetchSchicht)
                        {
                            yield return regel;
                        }                        
                    }
                }
            }
            // Sent after the loop, so listeners see 100 even when there are no entries.
            OnExportProgressChanged(null, 100);
        }
        #endregion

        #region Events
        private void OnExportProgressChanged(string text, int percent)
        {
            // Copies the delegate so that an unsubscription between the check and the call cannot
            // make it null.
            var handler = ExportProgressChanged;
            if (handler != null)
            {
                handler(text, percent);
            }
        }
        #endregion
    }
}
