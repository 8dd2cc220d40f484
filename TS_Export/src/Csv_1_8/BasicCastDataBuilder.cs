/*
 * Defines the export columns for a standard cast entry: a role, four person slots, the season, a
 * sort value and the modification stamp. Each column is read from one ts_DataBesetzungStdSoli
 * record by its paired function.
 */
using System;
using Jalbeno.Core.Export;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.Export.Csv;

namespace Jalbeno.Export.Csv_1_8
	{
	public class BasicCastDataBuilder : CsvDataBuilder<ts_DataBesetzungStdSoli>
		{
		protected override Tuple<string, Func<ts_DataBesetzungStdSoli, object>>[] InitializeFunctions()
			{
			// A slot whose lock flag is set exports 0 in place of its person number. For example,
			// with IsPerson1Locked true and PersNr1 of 57, PersonId1 is 0; with the flag false it
			// is 57. Slots 2 to 4 follow the same rule.
			return new Tuple<string, Func<ts_DataBesetzungStdSoli, object>>[]
                {
				new Tuple<string, Func<ts_DataBesetzungStdSoli, object>>(
					"RoleId",  dataRow => dataRow.RolleID),
				new Tuple<string, Func<ts_DataBesetzungStdSoli, object>>(
						"PersonId1", dataRow => dataRow.IsPerson1Locked? 0: dataRow.PersNr1),
				new Tuple<string, Func<ts_DataBesetzungStdSoli, object>>(
					"PersonId2",dataRow => dataRow.IsPerson2Locked? 0: dataRow.PersNr2),
				new Tuple<string, Func<ts_DataBesetzungStdSoli, object>>(
					"PersonId3",dataRow => dataRow.IsPerson3Locked? 0: dataRow.PersNr3),
				new Tuple<string, Func<ts_DataBesetzungStdSoli, object>>(
					"PersonId4",dataRow => dataRow.IsPerson4Locked? 0: dataRow.PersNr4),
				new Tuple<string, Func<ts_DataBesetzungStdSoli, object>>(
					"SeasonId",dataRow => dataRow.SpzNr),
				new Tuple<string, Func<ts_DataBesetzungStdSoli, object>>(
					"Sort",dataRow => dataRow.BesSort),
				new Tuple<string, Func<ts_DataBesetzungStdSoli, object>>(
					"LastModifiedOn",data => ExportHelper.GetInvariantLongDate(data.LastModified)),
				new Tuple<string, Func<ts_DataBesetzungStdSoli, object>>(
					"LastModifiedBy",data => ExportHelper.GetUserName(data.UserModified)),
                };
			}
		}
	}
