/*
 * Extends DataRelation with CSV relation metadata and an optional display format, which
 * DataTableWithMetaData uses to caption a child value by its parent row. GetLocalizedName falls
 * back to RelationName when no localized value exists.
 */
using System.Data;
using System.Globalization;
using System.Xml.Serialization;
using Jalbeno.Framework;
using Jalbeno.Framework.Csv.MetaData;
using ClassLibrary.Classes.ExtensionMethods;

namespace ClassLibrary.Classes
{
	public class ExportViewerDataRelation : DataRelation
	{
		#region Properties

		public CsvRelation RelationMetaData { get; set; }
		public string CustomDisplayFormat { get; set; }
		#endregion Properties

		#region Constructors

		/// <summary>
		/// The child column comes first here but is passed second to the base constructor, which
		/// takes the parent before the child.
		/// </summary>
		public ExportViewerDataRelation(string relationName, DataColumn childColumn, DataColumn parentColumnValue, string customDisplayFormat, bool createConstraints)
			: base(relationName, parentColumnValue, childColumn, createConstraints)
		{
			CustomDisplayFormat = customDisplayFormat;
		}

		#endregion Constructors

		#region Methods
		public string GetLocalizedName(CultureInfo culture)
		{
			if (RelationMetaData == null || RelationMetaData.LocalizedNames == null)
				return this.RelationName;

			string name = RelationMetaData.LocalizedNames.GetLocalizedValue(culture);
			if (name != null)
				return name;

			return this.RelationName;
		}
		#endregion Methods
	}
}
