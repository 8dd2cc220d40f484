/*
 * Loads the monthly wage-type totals for the GARLATOR export. LoadData first reads the month's
 * contracts of the given departments into a dictionary by contract number. It then runs one SQL
 * query and turns each row into a GarlatorLohnartDaten with person, wage type, cost center and
 * either an amount or a number of hours. The query sums month values per person, wage type, unit,
 * formula and contract and keeps only nonzero sums. It also limits rows to main work areas, the
 * selected departments, the month, and months inside the contract's validity range.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Jalbeno.Framework.Extensions;
using Jalbeno.Framework.Tools;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Perso;
using Jalbeno.DataClasses.Personal;
namespace Jalbeno.Perso.Export.GARLATOR
{
	static class GarlatorLohnartDAL
	{

		internal static ICollection<GarlatorLohnartDaten> LoadData(ts_DataDienstplanArten[] departments, YearMonth month)
		{
			var connection = ts_evt.aktConnection;
			//Ziffer 1 Kostenstellenzuweisung muss erfasst werden.
			//bei 8 wird die Einheit für den Wert geändert. Bsp.:Tägliches Arbeitsergebnis
			var departmentIDs = departments.JoinToString(",", d => d.DienstplanArtenID.ToString());
			// Joins to "1,4,8" for the ZmType list of the first query part, which uses each report
			// column's WageTypeId and takes the absolute sum only for formulas 3010, 3013 and
			// 2020; the second part takes only Tagwert rows, maps them to PaymentWageTypeId and
			// always takes the absolute sum. Both parts keep report columns whose InReport flags
			// include all LohnErfassung bits or equal Alle.
			var allDailyZkm = 1 + "," + 4 + "," + 8;
			
			//Lade die Verträge im Zeitraum und in der Abteilung (nur KSLoch)
			var contractFilter = new ContractFilter { Period = month.GetZeitraum(), Departments = departments, OnlyMainDepartment = true };
			// Only contracts of the month in the main department are loaded; ToDictionary throws
			// if two contracts share a VertragsNr. The dictionary is used only to look up each
			// row's cost center.
			var contractsDict = new ts_DataPersContract_C(ts_evt.aktConnection, contractFilter)
				.ToDictionary(n => n.VertragsNr);
            // UNION ALL keeps rows identical in all columns, so equal totals from the two parts
            // are all exported.
            string commandText = string.Format(@"
				SELECT
					[Persh].[PersonnelNo], [wt].[WageTypeNo],
					CASE WHEN [z].Formel IN (3010, 3013, 2020) THEN abs(sum([zkm].[Wert])) ELSE sum(zkm.Wert) END AS Wert,
					[z].[Einheit], [Persh].[PersNr], [Persh].[Nachname], [Persh].[Vorname], [wt].[InfoType], [v].[VertragsNr]
				FROM [DienstplanArten] AS [da]
					INNER JOIN [AB] ON [AB].[DienstplanArtenId] = [da].[DienstplanArtenId] 
					INNER JOIN [VertragPerso] AS [vp] ON [vp].[ABId] = [AB].[ABId] 
					INNER JOIN [Vertrag] AS [v] ON [v].[VertragsNr] = [vp].[VertragsNr] 
					INNER JOIN [VertragsVorlagen] AS [vv] ON [vv].[VorlagenId] = [v].[VorlagenId] 
					INNER JOIN [PersoParameter] AS [pp] ON  [pp].[PersoParameterId] = [vv].[PersoParameterId] 
					INNER JOIN [RapportSpalte] AS [rs] ON [rs].[RID] = [pp].[RID] 
					INNER JOIN [WageType] AS [wt] ON [wt].[WageTypeId] = [rs].[WageTypeId] 
					INNER JOIN [Zeitkonten] AS [z] ON [z].[Zeitktonr] = [rs].[Ausgabe] 
					INNER JOIN [Persh] on [Persh].[PersNr] = [v].[PersNr] 
					INNER JOIN [Zeitkontenmonat] AS [zkm] ON ( 
						[zkm].[VertragsNr] = [v].[VertragsNr] AND [zkm].[ZeitktoNr] = [z].[ZeitKtoNr] 
					) 
				WHERE
					[ab].[DienstplanartenId] IN({0})
					AND [zkm].[jahrmonat]={1}
					AND [zkm].[ZmType] IN ({4})
					AND (([rs].[InReport] & {2:d})={2:d} OR [rs].[InReport]={3:d}) 
					AND IsMainWorkArea = 1
					/*[vVon] und [vBis] werden in Integer konvertiert, um mit [JahrMonat] vergleichbar zu sein. Sollte ein Wert null sein, wird für vVon der Minimal- und für vBis der Maximalwert genommen*/
					AND [zkm].[JahrMonat] BETWEEN
							COALESCE(CONVERT(int, CONVERT(varchar(6), [v].[vVon], 112)), 0) 
						AND COALESCE(CONVERT(int, CONVERT(varchar(6), [v].[vBis], 112)), 999999)
				GROUP BY [Persh].[PersonnelNo], [wt].[WageTypeNo], [z].[Einheit], 
					[Persh].[PersNr], [Persh].[Nachname], [Persh].[Vorname], [wt].[InfoType], [z].Formel, [v].[VertragsNr]
				HAVING SUM([zkm].[Wert]) <> 0

				UNION ALL

				SELECT
					[Persh].[PersonnelNo], [wt].[WageTypeNo], abs(sum(zkm.Wert)) AS Wert,
					[z].[Einheit], [Persh].[PersNr], [Persh].[Nachname], [Persh].[Vorname], [wt].[InfoType], [v].[VertragsNr]
				FROM [DienstplanArten] AS [da]
					INNER JOIN [AB] ON [AB].[DienstplanArtenId] = [da].[DienstplanArtenId] 
					INNER JOIN [VertragPerso] AS [vp] ON [vp].[ABId] = [AB].[ABId] 
					INNER JOIN [Vertrag] AS [v] ON [v].[VertragsNr] = [vp].[VertragsNr] 
					INNER JOIN [VertragsVorlagen] AS [vv] ON [vv].[VorlagenId] = [v].[VorlagenId] 
					INNER JOIN [PersoParameter] AS [pp] ON  [pp].[PersoParameterId] = [vv].[PersoParameterId] 
					INNER JOIN [RapportSpalte] AS [rs] ON [rs].[RID] = [pp].[RID] 
					INNER JOIN [WageType] AS [wt] ON [wt].[WageTypeId] = [rs].[PaymentWageTypeId] 
					INNER JOIN [Zeitkonten] AS [z] ON [z].[Zeitktonr] = [rs].[Ausgabe] 
					INNER JOIN [Persh] on [Persh].[PersNr] = [v].[PersNr] 
					INNER JOIN [Zeitkontenmonat] AS [zkm] ON ( 
						[zkm].[VertragsNr] = [v].[VertragsNr] AND [zkm].[ZeitktoNr] = [z].[ZeitKtoNr] 
					) 
				WHERE
					[ab].[DienstplanartenId] IN({0})
					AND [zkm].[jahrmonat]={1}
					AND [zkm].[ZmType] = {5}
					AND (([rs].[InReport] & {2:d})={2:d} OR [rs].[InReport]={3:d}) 
					AND IsMainWorkArea = 1
					/*[vVon] und [vBis] werden in Integer konvertiert, um mit [JahrMonat] vergleichbar zu sein. Sollte ein Wert null sein, wird für vVon der Minimal- und für vBis der Maximalwert genommen*/
					AND [zkm].[JahrMonat] BETWEEN 
							COALESCE(CONVERT(int, CONVERT(varchar(6), [v].[vVon], 112)), 0) 
						AND COALESCE(CONVERT(int, CONVERT(varchar(6), [v].[vBis], 112)), 999999)
				GROUP BY [Persh].[PersonnelNo], [wt].[WageTypeNo], [z].[Einheit], 
					[Persh].[PersNr], [Persh].[Nachname], [Persh].[Vorname], [wt].[InfoType], [z].Formel, [v].[VertragsNr]
				HAVING SUM([zkm].[Wert]) <> 0 ",
                			departmentIDs,
							month.Value,
							ts_DataRapportSpalte.Reports.LohnErfassung,
							ts_DataRapportSpalte.Reports.Alle,
							allDailyZkm,
							(int)ts_DataZeitkonten.zkType.Tagwert
						);

			// Filled by readerAction; reader columns 0 to 8 follow the SELECT list: PersonnelNo,
			// WageTypeNo, Wert, Einheit, PersNr, Nachname, Vorname, InfoType, VertragsNr.
			var dataList = new LinkedList<GarlatorLohnartDaten>();
			Action<System.Data.SqlClient.SqlDataReader> readerAction = reader =>
			{
				while (reader.Read())
				{
					var item = new GarlatorLohnartDaten();
					// Personnel numbers that are null, empty or not a whole number become -1,
					// which the exporter reports as an error and skips.
					string personalNumberString = !reader.IsDBNull(0) ? reader.GetString(0) : string.Empty;
					long personnelNumber;
					if (!long.TryParse(personalNumberString, out personnelNumber))
					{
						personnelNumber = -1;
					}
					//contract relevant values
					var contractId = reader.GetInt32(8);
					ts_DataPersContract pContract;
					if (contractsDict.TryGetValue(contractId, out pContract) && pContract.EffectiveCostCenter != null)
					{
						item.CostCenterNumber = pContract.EffectiveCostCenter.Number;
					}
					item.PersonalNumber = personnelNumber;
					item.PersonNo = reader.GetInt32(4);
					// Name is built from last name and first name with ", " between them; null
					// columns count as empty strings.
					item.PersonName = ts_String.Add(reader.IsDBNull(5) ? string.Empty : reader.GetString(5), reader.IsDBNull(6) ? string.Empty : reader.GetString(6), ", ");
					item.ValidityPeriod = month;

					item.WageType = reader.GetString(1);
					item.Infotype = reader.IsDBNull(7) ? string.Empty : reader.GetString(7);
					// A null sum reads as 0.0; the unit in column 3 decides whether it counts as
					// money or time.
					var amount = !reader.IsDBNull(2) ? reader.GetDouble(2) : 0.0;
					// CHF goes to Amount, and minutes, hours or days go to NumHours with the value
					// left in its own unit, so 90 minutes stays 90; any other unit sets neither,
					// yet the row is still added.
					switch ((ts_DataZeitkonten.zkEinheit)reader.GetInt32(3))
					{
						case ts_DataZeitkonten.zkEinheit.CHF:
							item.Amount = amount;
							break;
						case ts_DataZeitkonten.zkEinheit.Minuten:
						case ts_DataZeitkonten.zkEinheit.Stunden:
						case ts_DataZeitkonten.zkEinheit.Tage:
							item.NumHours = amount;
							break;
					}
					dataList.AddLast(item);
				}
			};
			// Runs the query and passes its reader to readerAction, which fills dataList.
			connection.ExecuteReader(commandText, readerAction);
			return dataList;
		}
	}
}
