/*
 * Turns CSV metadata into relations on a DataSet. Each relation listed under any column of any CSV
 * file becomes one ExportViewerDataRelation, whose parent is the referenced file and column and
 * whose child is the column declaring it. All relations are collected first and then added to the
 * DataSet together in a single AddRange.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using Jalbeno.Framework.Csv.MetaData;
using ClassLibrary.Classes.ExtensionMethods;

namespace ClassLibrary.Classes
{
	public class ExportViewerRelationProvider
	{
		#region Properties

		private DataSet m_dsCsvImport { get; set; }
		#endregion Properties

		#region Constructors
		public ExportViewerRelationProvider(DataSet dsCsvImport)
		{
			m_dsCsvImport = dsCsvImport;
		}

		#endregion Constructors

		#region Methods

		public void CreateRelationsFromXml(CsvMetaData csvMetaData)
		{
			// A null metadata object adds no relations.
			if (csvMetaData == null)
				return;

			List<ExportViewerDataRelation> lstIdRelations = new List<ExportViewerDataRelation>();

			var values = from csvFile in csvMetaData.CsvFiles
						 from csvColumn in csvFile.Columns
						 from csvRelation in csvColumn.Relations ?? new CsvRelation[] { }
						 select new { Relation = csvRelation, Column = csvColumn, File = csvFile };

			foreach (var value in values)
			{
				string tableMaster = value.File.Name;
				string tableChild = value.Column.Name;
				
				string otherCsvFile = value.Relation.CsvFile;
				string otherCsvColumn = value.Relation.Column;
				string customDisplayFormat = value.Relation.DisplayFormat;

				// The name joins the trimmed referenced file name, the trimmed declaring file name
				// and the column name.
				string strRelationName = CreateRelationName(otherCsvFile, tableMaster, tableChild);

				// The referenced file is the parent table and the declaring file the child, so the
				// relation's display format captions the child column by the referenced row.
				ExportViewerDataRelation relation = CreateRelation(otherCsvFile, tableMaster, strRelationName, otherCsvColumn, customDisplayFormat, tableChild);
				lstIdRelations.Add(relation);
			}

			m_dsCsvImport.Relations.AddRange(lstIdRelations.ToArray());
		}

		private string CreateRelationName(string tableMaster, string tableChild, string colChild)
		{
			string tableName = string.Empty;
			StringBuilder sb = new StringBuilder();

			// The last four characters are cut before capitalising, so 'abcdefgh' becomes 'Abcd';
			// a name shorter than four characters makes Substring throw.
			tableName = (tableMaster.Substring(0, tableMaster.Length - 4)).UpperFirstChar();
			sb.Append(tableName);

			tableName = (tableChild.Substring(0, tableChild.Length - 4)).UpperFirstChar();
			tableName = tableName.UpperFirstChar();
			sb.Append(tableName);

			sb.Append(colChild);

			return sb.ToString();
		}

		private string CreateRelationLacalizedName()
		{
			return string.Empty;
		}

		private ExportViewerDataRelation CreateRelation(string masterTableName, string detailTableName, string relName, string joinColumnValue, string joinColumnCaption)
		{
			return CreateRelation(masterTableName, detailTableName, relName, joinColumnValue, joinColumnCaption, joinColumnValue);
		}

		private ExportViewerDataRelation CreateRelation(string masterTableName, string detailTableName, string relName, string joinColumnMasterValue, string joinColumnMasterCaption, string joinColumnDetail)
		{
			// Tables and columns are looked up by name; a missing table returns null and the
			// Columns access then throws.
			DataColumn colP = m_dsCsvImport.Tables[masterTableName].Columns[joinColumnMasterValue];
			DataColumn colC = m_dsCsvImport.Tables[detailTableName].Columns[joinColumnDetail];

			// Passing false creates no constraints, so child values without a matching parent row
			// are allowed.
			ExportViewerDataRelation result = new ExportViewerDataRelation(relName, colC, colP, joinColumnMasterCaption, false);

			return result;
		}
		#endregion Methods
	}
}
