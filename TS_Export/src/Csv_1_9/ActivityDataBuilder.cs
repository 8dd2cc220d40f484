/*
 * Turns activity records (ts_DataAuff) into rows of the activities.csv export and describes that
 * file's layout for consumers. InitializeFunctions pairs each column name with a function that
 * reads and formats one value from a record. GetMetaData lists the same 23 columns, in the same
 * order, with their data types, localized headers and links to columns in other export files. A
 * column added to or removed from one list needs the same change in the other, or the exported
 * values and their description stop matching.
 */
using System;
using System.Globalization;
using Jalbeno.Core.Export;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.Export.Csv;
using Jalbeno.Framework.Csv;
using Jalbeno.Framework.Csv.MetaData;

namespace Jalbeno.Export.Csv_1_9
{
	/// <summary>
	/// Builder for export of activity data
	/// </summary>
	public class ActivityDataBuilder : CsvDataBuilder<ts_DataAuff>, ICsvMetaDataProvider
	{
		#region Properties

		/// <summary>
		/// Used as the file name in GetMetaData. Other files' metadata can point at this file by
		/// that name, the way this file's relations name "stages.csv" or "pricegroups.csv".
		/// </summary>
		public const string FileName = "activities.csv";

		/// <summary>
		/// Name of the first column in both the value list and the metadata list, so the value
		/// functions and the column description agree on which column identifies an activity
		/// (filled from AuffNr).
		/// </summary>
		public const string IdentityColumnName = "ActivityId";

		#endregion

		#region Methods

		/// <summary>
		/// Each tuple is a column header and a function that gets that column's value from one
		/// record. Values are formatted before they are returned: dates through
		/// GetInvariantLongDate, start and end through GetTime, flags through ConvertBoolToString,
		/// and free text through ConvertLineBreaks. Optional IDs go through GetStringValue and the
		/// modifying user through GetUserName.
		/// </summary>
		protected override Tuple<string, Func<ts_DataAuff, object>>[] InitializeFunctions()
		{
			// Array order is column order. ChangeNote and CostUnitId are the only lambdas that
			// test a related object for null, and each writes an empty string when it is missing.
			// For example, a record with no AuffDetails exports "" as its ChangeNote instead of
			// reading PublicChangeNote.
			return new[]
					{
						Tuple.Create<string, Func<ts_DataAuff, object>>(IdentityColumnName, (data => data.AuffNr)),
						Tuple.Create<string, Func<ts_DataAuff, object>>("ActivityCategoryId", (data => data.AuffTNr)),
						Tuple.Create<string, Func<ts_DataAuff, object>>("StageId", (data => data.ZrNr)),
						Tuple.Create<string, Func<ts_DataAuff, object>>("ProductionId", (data => data.Snr)),
						Tuple.Create<string, Func<ts_DataAuff, object>>("Date", (data => data.Datum.GetInvariantLongDate())),
						Tuple.Create<string, Func<ts_DataAuff, object>>("StartTime", (data => data.Start.GetTime())),
						Tuple.Create<string, Func<ts_DataAuff, object>>("EndTime", (data => data.End.GetTime())),
						Tuple.Create<string, Func<ts_DataAuff, object>>("PrintStartTime", (data => data.VonZeitDrucken.ConvertBoolToString())),
						Tuple.Create<string, Func<ts_DataAuff, object>>("PrintEndTime", (data => data.BisZeitDrucken.ConvertBoolToString())),
						Tuple.Create<string, Func<ts_DataAuff, object>>("AlternativeTitle", (data => data.AlternativeTitle.ConvertLineBreaks())),
						Tuple.Create<string, Func<ts_DataAuff, object>>("PlanningStateId", (data => data.StatusID)),
						Tuple.Create<string, Func<ts_DataAuff, object>>("PriceGroupId", (data => data.PreisNr)),
						Tuple.Create<string, Func<ts_DataAuff, object>>("PublishInWeb", (data => data.PublishWeb.ConvertBoolToString())),
						Tuple.Create<string, Func<ts_DataAuff, object>>("StartWebPublishingOn", (data => data.StartWeb.GetInvariantLongDate())),
						Tuple.Create<string, Func<ts_DataAuff, object>>("PublishInSale", (data => data.PublishVK.ConvertBoolToString())),
						Tuple.Create<string, Func<ts_DataAuff, object>>("StartSalePublishingOn", (data => data.StartVK.GetInvariantLongDate())),
						Tuple.Create<string, Func<ts_DataAuff, object>>("SaleStateId", (data => data.SaleStateId.GetStringValue())),
						Tuple.Create<string, Func<ts_DataAuff, object>>("ExternalActivityId", (data => data.ExterneSpielplanID.GetStringValue())),
						Tuple.Create<string, Func<ts_DataAuff, object>>("LastModifiedOn", (data => data.LastModified.GetInvariantLongDate())),
						Tuple.Create<string, Func<ts_DataAuff, object>>("LastModifiedBy", (data => data.UserModified.GetUserName())),
						Tuple.Create<string, Func<ts_DataAuff, object>>("ChangeNote", (data => data.AuffDetails == null ? string.Empty : data.AuffDetails.PublicChangeNote.ConvertLineBreaks())),
						Tuple.Create<string, Func<ts_DataAuff, object>>("Note", (data => data.BemerkungOnly.ConvertLineBreaks())),
						Tuple.Create<string, Func<ts_DataAuff, object>>("CostUnitId", (data => data.CostUnit == null ? string.Empty : data.CostUnit.CostUnitId.ToString())),
					};
		}

		#endregion

		#region Implementation of ICsvMetaDataProvider

		/// <summary>
		/// The cultures are passed to every helper that builds localized names or data types, so
		/// the file and each column get one name per requested culture. The file's own localized
		/// names reuse the names of the AuffNr property.
		/// </summary>
		public CsvFile GetMetaData(params CultureInfo[] cultures)
		{
			// DisplayFormat names columns in square brackets, here date, start time, category and
			// stage, which make up an activity's display text. Relations point ID columns at the
			// matching columns in activitycategories, stages, productions, pricegroups and
			// salestates. Date and time columns, and the two LastModified columns, come from
			// shared ExportHelper factories instead of inline CsvColumn objects. ChangeNote takes
			// its localized names from ts_DataAuffDetails because its value is read from
			// AuffDetails. PlanningStateId gets an enum data type built from ts_AuffStatus for the
			// same cultures.
			return new CsvFile
						{
							Name = FileName,
							DisplayFormat= "[Date] [StartTime] [ActivityCategoryId] [StageId]",
							LocalizedNames = ExportHelper.CreateLocalizedNamesForProperty<ts_DataAuff>(a => a.AuffNr, cultures),
							Columns =
								new[]
									{
										new CsvColumn {Name = IdentityColumnName, DataType = CsvDataType.Int, LocalizedNames = ExportHelper.CreateLocalizedNamesForProperty<ts_DataAuff>(a => a.AuffNr, cultures)},
										new CsvColumn {Name = "ActivityCategoryId", DataType = CsvDataType.Int, LocalizedNames = ExportHelper.CreateLocalizedNamesForProperty<ts_DataAuff>(a => a.AuffTNr, cultures), Relations = new[] {new CsvRelation {CsvFile = "activitycategories.csv", Column = "ActivityCategoryId"}}},
										new CsvColumn {Name = "StageId", DataType = CsvDataType.Int, LocalizedNames = ExportHelper.CreateLocalizedNamesForProperty<ts_DataAuff>(a => a.ZrNr, cultures), Relations = new[] {new CsvRelation {CsvFile = "stages.csv", Column = "StageId"}}},
										new CsvColumn {Name = "ProductionId", DataType = CsvDataType.Int, LocalizedNames = ExportHelper.CreateLocalizedNamesForProperty<ts_DataAuff>(a => a.Snr, cultures), Relations = new[] {new CsvRelation {CsvFile = "productions.csv", Column = "ProductionId"}}},
										ExportHelper.CreateDateCsvColumn<ts_DataAuff>("Date", a => a.Datum, cultures),
										ExportHelper.CreateTimeCsvColumn<ts_DataAuff>("StartTime", a => a.Start, cultures),
										ExportHelper.CreateTimeCsvColumn<ts_DataAuff>("EndTime", a => a.End, cultures),
										new CsvColumn {Name = "PrintStartTime", DataType = CsvDataType.Boolean, LocalizedNames = ExportHelper.CreateLocalizedNamesForProperty<ts_DataAuff>(a => a.VonZeitDrucken, cultures)},
										new CsvColumn {Name = "PrintEndTime", DataType = CsvDataType.Boolean, LocalizedNames = ExportHelper.CreateLocalizedNamesForProperty<ts_DataAuff>(a => a.BisZeitDrucken, cultures)},
										new CsvColumn {Name = "AlternativeTitle", DataType = CsvDataType.String, LocalizedNames = ExportHelper.CreateLocalizedNamesForProperty<ts_DataAuff>(a => a.AlternativeTitle, cultures)},
										new CsvColumn {Name = "PlanningStateId", DataType = CsvDataType.CreateEnumDataType<ts_AuffStatus>(cultures), LocalizedNames = ExportHelper.CreateLocalizedNamesForProperty<ts_DataAuff>(a => a.Status, cultures)},
										new CsvColumn {Name = "PriceGroupId", DataType = CsvDataType.Int, LocalizedNames = ExportHelper.CreateLocalizedNamesForProperty<ts_DataAuff>(a => a.PreisNr, cultures), Relations = new[] {new CsvRelation {CsvFile = "pricegroups.csv", Column = "PriceGroupId"}}},
										new CsvColumn {Name = "PublishInWeb", DataType = CsvDataType.Boolean, LocalizedNames = ExportHelper.CreateLocalizedNamesForProperty<ts_DataAuff>(a => a.PublishWeb, cultures)},
										ExportHelper.CreateDateCsvColumn<ts_DataAuff>("StartWebPublishingOn", a => a.StartWeb, cultures),
										new CsvColumn {Name = "PublishInSale", DataType = CsvDataType.Boolean, LocalizedNames = ExportHelper.CreateLocalizedNamesForProperty<ts_DataAuff>(a => a.PublishVK, cultures)},
										ExportHelper.CreateDateCsvColumn<ts_DataAuff>("StartSalePublishingOn", a => a.StartVK, cultures),
										new CsvColumn {Name = "SaleStateId", DataType = CsvDataType.Int, LocalizedNames = ExportHelper.CreateLocalizedNamesForProperty<ts_DataAuff>(a => a.SaleStateId, cultures), Relations = new[] {new CsvRelation {CsvFile = "salestates.csv", Column = "SaleStateId"}}},
										new CsvColumn {Name = "ExternalActivityId", DataType = CsvDataType.String, LocalizedNames = ExportHelper.CreateLocalizedNamesForProperty<ts_DataAuff>(a => a.ExterneSpielplanID, cultures)},
										ExportHelper.CreateLastModifiedOnCsvColumn(cultures),
										ExportHelper.CreateLastModifiedByCsvColumn(cultures),
										new CsvColumn {Name = "ChangeNote", DataType = CsvDataType.String, LocalizedNames = ExportHelper.CreateLocalizedNamesForProperty<ts_DataAuffDetails>(a => a.PublicChangeNote, cultures)},
										new CsvColumn {Name = "Note", DataType = CsvDataType.String, LocalizedNames = ExportHelper.CreateLocalizedNamesForProperty<ts_DataAuff>(a => a.BemerkungOnly, cultures)},
										new CsvColumn {Name = "CostUnitId", DataType = CsvDataType.String, LocalizedNames = ExportHelper.CreateLocalizedNamesForProperty<ts_DataAuff>(a => a.CostUnit, cultures)},
									}
						};

		}

		#endregion
	}
}
