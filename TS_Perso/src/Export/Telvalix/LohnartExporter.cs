/*
 * Exports wage-type totals for the chosen departments and month to a text file. ExportToFile loads
 * the rows through LohnartDAL and resets the error log and the set of rejected persons. It then
 * writes each row's fixed-width line from LohnartDatensatz.ToString, skipping rows with a zero
 * amount and all rows of a person with a negative personnel number, which is logged once. Progress
 * is raised per row and again at 100.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Jalbeno.DataClasses.Perso;
using Jalbeno.DataClasses.Global;
using Jalbeno.Framework.Tools;
using Jalbeno.Perso.Properties;

namespace Jalbeno.Perso.Export.Telvalix
{
    public class LohnartExporter
    {
        private readonly YearMonth m_exportMonat;
        private readonly ts_DataDienstplanArten[] m_abteilungen;

        private ICollection<LohnartDatensatz> m_data;
        /// <summary>
        /// Null until the first ExportToFile; replaced on each export.
        /// </summary>
        private StringBuilder m_errorLog;
        private HashSet<int> m_badPersonIds;

        #region Events
        public event ExportProgressEventHandler ExportProgressChanged;
        #endregion

        public LohnartExporter(ts_DataDienstplanArten[] abteilungen, YearMonth exportMonat)
        {
            if (abteilungen == null)
            {
                throw new ArgumentNullException("abteilungen");
            }

            m_abteilungen = abteilungen;
            m_exportMonat = exportMonat;
        }
        
        public StringBuilder ErrorLog
        {
            get { return m_errorLog; }
        }

        #region Export in Datei

        public void ExportToFile(string fileName)
        {
            LoadData();
            // Reset after loading, so each export's log only holds its own messages.
            m_errorLog = new StringBuilder(256);

            // Jene Personen speichern, die schon im Fehlerlog eingetragen worden sind
            m_badPersonIds = new HashSet<int>();

            // Starts with PersNr 0, so the first row with a nonzero PersNr triggers the person
            // check.
            var personInfo = new PersonInfo();
            using (var sw = new StreamWriter(fileName, false, Encoding.Default))
            {
                var count = m_data.Count;
                var i = 0;
                foreach (var dataRecord in m_data)
                {
                    i++;
                    // Integer percentage, e.g. row 2 of 3 gives 66; the loop body only runs when
                    // count is above zero.
                    var percent = i * 100 / count;
                    OnExportProgressChanged(null, percent);

                    var persNr = dataRecord.PersNr;

                    if (m_badPersonIds.Contains(persNr))
                    {
                        continue;
                    }

                    // ReSharper disable once ConvertIfStatementToSwitchStatement
                    if (personInfo.PersNr != dataRecord.PersNr)
                    {
                       
                        // Checked only when PersNr changes; the query orders rows by PersNr, so
                        // each person is checked once.
                        personInfo.PersNr = dataRecord.PersNr;
                        if (dataRecord.Personalnummer < 0)
                        {
                            m_errorLog.AppendLine(dataRecord.PersName);
                            m_errorLog.AppendLine(Resources.LohnartExporter_InvalidPersonellNumber);
                            m_errorLog.AppendLine();
                            personInfo.Personalnummer = null;
                            // Later rows of this person are skipped by the check at the top of the
                            // loop.
                            m_badPersonIds.Add(persNr);
                        }
                        else
                        {
                            personInfo.Personalnummer = dataRecord.Personalnummer;
                        }
                    }
                    if (personInfo.Personalnummer.HasValue)
                    {
                        // Rows whose summed amount is zero produce no line.
                        if (dataRecord.Betrag != 0)
                        {
                            sw.WriteLine(dataRecord.ToString());
                        }                        
                    }
                }
            }
            // und abschließend 100% rauswerfen (am Ende der TextBox bekommt der Anwender dann auch die Fehlermeldungen mit)
            OnExportProgressChanged(null, 100);
        }

        private void LoadData()
        {
            m_data = LohnartDAL.LoadLohnarten(m_abteilungen, m_exportMonat);
        }
        #endregion

        #region Events
        /// <summary>
        /// Public, so callers can also raise progress directly; the delegate is copied before the
        /// null check.
        /// </summary>
        public void OnExportProgressChanged(string text, int percent)
        {
            var handler = ExportProgressChanged;
            if (handler != null)
            {
                handler(text, percent);
            }
        }
        #endregion

        /// <summary>
        /// Remembers the person whose rows are being written and that person's personnel number;
        /// null makes the rows be skipped.
        /// </summary>
        private struct PersonInfo
        {
            // ReSharper disable UnusedAutoPropertyAccessor.Local
            public int PersNr { get; set; }
            public long? Personalnummer { get; set; }
            // ReSharper restore UnusedAutoPropertyAccessor.Local
        }
    }
}
