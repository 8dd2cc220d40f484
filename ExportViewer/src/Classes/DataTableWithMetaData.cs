/*
 * Builds display captions for the rows of a DataTable whose columns carry metadata, and follows
 * parent relations so that a key value is shown as the parent row's caption instead of its raw
 * value. GetCaption picks a format and GetColumnCaption resolves one column, which may call
 * GetCaption on the parent table, so captions chain through as many relations as the data has.
 */
using System;
using System.Data;
using System.Globalization;
using System.Linq;
using Jalbeno.Framework;
using Jalbeno.Framework.Csv;
using Jalbeno.Framework.Csv.MetaData;
using Jalbeno.Framework.FieldConverter;
using ClassLibrary.Classes.ExtensionMethods;

namespace ClassLibrary.Classes
{
	public class DataTableWithMetaData : DataTable
	{
		#region Constructors
		public DataTableWithMetaData(string tableName)
			: base(tableName)
		{
		}
		#endregion

		#region Properties
		public string DisplayFormat { get; set; }
		public CsvFile TableMetaData { get; set; }
		#endregion Properties

		#region Methods

		public string GetCaption(DataRow dataRow, string displayFormat)
		{
			if (dataRow == null)
				return string.Empty;

			// An empty argument falls back to the table's own DisplayFormat, which is how a
			// relation without a custom format still gets a caption from its parent table.
			if (string.IsNullOrEmpty(displayFormat))
				displayFormat = DisplayFormat;

			// A format containing '[' is a template whose fields are each replaced by a column
			// caption; otherwise the whole format is taken as a single column name.
			if (displayFormat.Contains('['))
				return GetCaptionByFormat(displayFormat, dataRow);

			return GetColumnCaption(displayFormat, dataRow);
		}

		private string GetCaptionByFormat(string displayFormat, DataRow dataRow)
		{
			string strCaption = FieldParser.EvaluateString(displayFormat, delegate(FieldParserEventArgs eventArgs) { eventArgs.Replacement = GetColumnCaption(eventArgs.Field.Name, dataRow); }, true);
			return strCaption;
		}

		private string GetColumnCaption(string columnName, DataRow dataRow)
		{
			DataColumnWithMetaData dataColumn = Columns[columnName] as DataColumnWithMetaData;

			object dataColumnValue = dataRow[dataColumn];
			ExportViewerDataRelation relation = ParentRelations.OfType<ExportViewerDataRelation>()
				.Where(r => r.ChildColumns.Any(cc => (cc.ColumnName == columnName))).FirstOrDefault();

			if (relation != null)
			{
				var rows = relation.ParentTable.Rows.OfType<DataRow>();
				// Only the first parent column is compared, and only the first matching parent row
				// is used; with no match, the null row makes GetCaption return an empty string.
				DataRow dataRowFirstMatching = rows.Where(r => r[relation.ParentColumns[0].ColumnName].Equals(dataColumnValue)).FirstOrDefault();

				return ((DataTableWithMetaData)relation.ParentTable).GetCaption(dataRowFirstMatching, relation.CustomDisplayFormat);
			}

			return dataColumn.GetFormattedValue(dataColumnValue);
		}

		public string GetLocalizedName(CultureInfo culture)
		{
			// Falls back to TableName when there is no metadata, no localized names, or no value
			// for the culture.
			if (TableMetaData == null || TableMetaData.LocalizedNames == null)
				return this.TableName;

			string name = TableMetaData.LocalizedNames.GetLocalizedValue(culture);
			if (name != null)
				return name;

			return this.TableName;
		}
		#endregion Methods
	}
}
