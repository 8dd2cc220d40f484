// StageDataBuilder of CSV export 1.0, taken over from the one of 1.1.
namespace Jalbeno.Export.Csv_1_0
{
	using System;
	using Jalbeno.DataClasses.Dispo;
	using Jalbeno.Export.Csv;
	using Jalbeno.Core.Export;

	public class StageDataBuilder : CsvDataBuilder<ts_DataBuehne>
	{
		protected override Tuple<string, Func<ts_DataBuehne, object>>[] InitializeFunctions()
		{          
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
