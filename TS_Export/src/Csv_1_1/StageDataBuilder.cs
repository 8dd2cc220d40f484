namespace Jalbeno.Export.Csv_1_1
{
	using System;

	using Jalbeno.DataClasses.Dispo;

	using Jalbeno.Export.Csv;

	using Jalbeno.Core.Export;

	/// <summary>
	/// Class, which builds the CSV export data for stages
	/// </summary>
	public class StageDataBuilder : CsvDataBuilder<ts_DataBuehne>
	{
		/// <summary>
		/// Initializes an array of all supported export functions
		/// </summary>
		/// <returns>
		/// All supported export functions
		/// </returns>
		protected override Tuple<string, Func<ts_DataBuehne, object>>[] InitializeFunctions()
		{          
            // Entries are read in array order, so Sort here is only a data column and does not
            // reorder rows. Only the Name text passes through ConvertLineBreaks. Seats and
            // ExternalStageId are exported as raw field values.
            return new[]
			{
				Tuple.Create<string, Func<ts_DataBuehne, object>>(
					"StageId",
					stage => stage.Nr),
                Tuple.Create<string, Func<ts_DataBuehne, object>>(
					"Name",
					stage => stage.Name.ConvertLineBreaks()),
                Tuple.Create<string, Func<ts_DataBuehne, object>>(
					"Sort",
					stage => stage.Sort),
				Tuple.Create<string, Func<ts_DataBuehne, object>>(
					"ExternalStageId",
					stage => stage.ExId),
				Tuple.Create<string, Func<ts_DataBuehne, object>>(
					"Seats",
					stage => stage.Plaeze),
				Tuple.Create<string, Func<ts_DataBuehne, object>>(
					"LastModifiedOn",
					stage => stage.LastModified.GetInvariantLongDate()),
				Tuple.Create<string, Func<ts_DataBuehne, object>>(
					"LastModifiedBy",
					stage => stage.UserModified.GetUserName())
			};
		}
	}
}
