/*
 * Reads the monthly time-account totals that are mapped to wage types for the given departments
 * and month, using one parameterised SQL query. Each result row becomes a LohnartDatensatz. Totals
 * are summed per person, wage type, unit and export tag, and rows come back ordered by person;
 * LohnartExporter relies on that order to detect a change of person.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Jalbeno.DataClasses.Perso;
using Jalbeno.DataClasses.Global;
using Jalbeno.Framework.Extensions;
using Jalbeno.Framework.Tools;

namespace Jalbeno.Perso.Export.Telvalix
{    
    internal static class LohnartDAL
    {
        #region Datenbankabfragen
        internal static ICollection<LohnartDatensatz> LoadLohnarten(ts_DataDienstplanArten[] abteilungen, YearMonth jahrmonat)
        {
            // One parameter per department, @aid0, @aid1 and so on. Their names joined with commas
            // form the IN list, so department ids never enter the SQL text.
            var aidParameters = abteilungen.Select((a, idx) => new SqlParameter("@aid" + idx, a.DienstplanArtenID)).ToArray();
            var aids = EnumerableExtensions.JoinToString(aidParameters, ",", p => p.ParameterName);
            // The standard and individual month-account types as integers, inserted as the {3} IN
            // list.
            var zeitkontenTypen = "" + ((int)ts_DataZeitkonten.AccountMonthType.Standard) + "," +
                                  ((int) ts_DataZeitkonten.AccountMonthType.Individuell);

            // {1:d} and {2:d} print the report enums as numbers. A column is included when its
            // InReport mask contains every bit of Report3 or equals All. Rows without a wage type
            // are excluded.
            var query = string.Format(
                "SELECT \t[Persh].[PersonnelNo], [rs].[Lohnart], SUM([zkm].[Wert]) AS Wert, [z].[Einheit], " +
                "  [Persh].[PersNr], [Persh].[Nachname], [Persh].[Vorname], [z].[ExportTag] " +
                "FROM [DienstplanArten] AS [da] " +
                "INNER JOIN [AB] ON [AB].[DienstplanArtenId] = [da].[DienstplanArtenId] " +
                "INNER JOIN [VertragPerso] AS [vp] ON [vp].[ABId] = [AB].[ABId] " +
                "INNER JOIN [Vertrag] AS [v] ON [v].[VertragsNr] = [vp].[VertragsNr] " +
                "INNER JOIN [VertragsVorlagen] AS [vv] ON [vv].[VorlagenId] = [v].[VorlagenId] " +
                "INNER JOIN [PersoParameter] AS [pp] ON  [pp].[PersoParameterId] = [vv].[PersoParameterId] " +
                "INNER JOIN [RapportSpalte] AS [rs] ON [rs].[RID] = [pp].[RID] " +
                "INNER JOIN [Zeitkonten] AS [z] ON [z].[Zeitktonr] = [rs].[Ausgabe] " +
                "INNER JOIN [Persh] on [Persh].[PersNr] = [v].[PersNr] " +
                "INNER JOIN [Zeitkontenmonat] AS [zkm] ON ( \t[zkm].[VertragsNr] = [v].[VertragsNr] AND [zkm].[ZeitktoNr] = [z].[ZeitKtoNr] ) " +
                "WHERE  [ab].[DienstplanartenId] IN({0})  AND [zkm].[jahrmonat]=@jahrmonat " +
                " AND [zkm].[ZmType] IN ({3}) " +
                " AND NOT [rs].[Lohnart] IS NULL " +
                " AND (([rs].[InReport] & {1:d})={1:d} OR [rs].[InReport]={2:d})" +
                "GROUP BY [Persh].[PersonnelNo], [rs].[Lohnart], [z].[Einheit], " +
                "  [Persh].[PersNr], [Persh].[Nachname], [Persh].[Vorname], [z].[ExportTag]" +
                "ORDER BY [Persh].[PersNr], [rs].[Lohnart]",
                aids, ts_DataRapportSpalte.Reports.Report3, ts_DataRapportSpalte.Reports.All, zeitkontenTypen);

            // The month filter, bound from jahrmonat.Value next to the department parameters.
            var parameters = aidParameters.Concat(new[] { new SqlParameter("@jahrmonat", jahrmonat.Value) }).ToArray();
            
            var management = ts_evt.aktConnection;
            var lohndaten = new LinkedList<LohnartDatensatz>();

            // ExecuteReader runs this callback on the open reader; records are appended in query
            // order.
            Action<SqlDataReader> caller = (reader) =>
            {
                while (reader.Read())
                {
                    var record = new LohnartDatensatz();
                    record.Satzart = Satzart.Lohnarten;

                    // A null PersonnelNo becomes an empty string before parsing.
                    var personalnummer = reader.IsDBNull(0) ? "" : reader.GetString(0);
                    long temp = -1;
                    long.TryParse(personalnummer, out temp);
                    record.Personalnummer = temp;
                    record.Year = jahrmonat.Year;
                    record.Month = jahrmonat.Month;
                    record.Day = jahrmonat.GetLastDate().Day; // jahrmonat.Date.Day trifft auf aktuelle Monate zu, aber nicht in Vergangenheit 
                    record.Lohnart = reader.GetString(1);
                    // A null sum becomes 0.0; LohnartExporter skips zero amounts.
                    record.Betrag = reader.IsDBNull(2) ? 0.0 : reader.GetDouble(2);

                    // Days, currency and assignments all export as TageBetrag, hours as Stunden;
                    // any other unit leaves Einheit unassigned.
                    var einheitInput = (ts_DataZeitkonten.zkEinheit)reader.GetInt32(3);
                    switch (einheitInput)
                    {
                        case ts_DataZeitkonten.zkEinheit.Tage:
                        case ts_DataZeitkonten.zkEinheit.Waehrung:
                        case ts_DataZeitkonten.zkEinheit.Einsaetze:
                            record.Einheit = Einheit.TageBetrag;
                            break;
                        case ts_DataZeitkonten.zkEinheit.Stunden:
                            record.Einheit = Einheit.Stunden;
                            break;
                    }
                    record.PersNr = reader.GetInt32(4);
                    record.PersName = ts_String.Add(reader.IsDBNull(5) ? "" : reader.GetString(5), reader.IsDBNull(6) ? "" : reader.GetString(6), ", ");
                    // A null export tag becomes empty. LohnartDatensatz.ToString only appends
                    // activity data when the tag matches its LA/TA/TG pattern with wage type 4200.
                    record.Tag = reader.IsDBNull(7) ? "" : reader.GetString(7);
                    lohndaten.AddLast(record);
                }
            };

            // Runs the query with all parameters; the callback fills the list before it is
            // returned.
            management.ExecuteReader(query, caller, CommandType.Text, parameters);
            return lohndaten;
        }
        #endregion
    }    
}
