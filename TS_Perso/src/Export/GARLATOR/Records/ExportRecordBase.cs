using System.Collections.Generic;
using System.Linq;
using System.Text;
using Jalbeno.Perso.Export.GARLATOR.Fields;
using System.Collections;
namespace Jalbeno.Perso.Export.GARLATOR.Records
{
	public abstract class ExportRecordBase : IExportRecord
	{
		public abstract IList<IExportField> Fields
		{ get; }

		#region IExportRecord Members

		/// <summary>
		/// Every field, the last one too, is followed by a semicolon, so a record of three fields
		/// ends with ";" after the third.
		/// </summary>
		public string GetExportOutput()
		{
			//no culture required, since we support no floating point values (they are converted before to a string)
			var stringBuilder = new StringBuilder(255);
			var fields = Fields;
			foreach (var field in fields)
			{
				stringBuilder.Append(field.Value);
				stringBuilder.Append(";");
			}
			return stringBuilder.ToString();
		}

		#endregion
	}
}
