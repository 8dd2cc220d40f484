/*
 * Writes a list of field names into an Aspose.Words document, one per line in sorted order, each
 * line indented by tab characters.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace Jalbeno.Contract.DocumentBuilder
{
	internal class PlainField : IDocumentBuilderField
	{
		private readonly IEnumerable<string> m_fieldNames;

		public PlainField([Localizable(false)] IEnumerable<string> fieldNames)
		{
			m_fieldNames = fieldNames;
		}

		public PlainField([Localizable(false)] params string[] fieldNames)
			: this((IEnumerable<string>)fieldNames)
		{
		}

		public void Print(Aspose.Words.DocumentBuilder builder, int intendationLevel)
		{
			string intendation = new string('\t', intendationLevel);
			foreach (string field in m_fieldNames.OrderBy(n => n))
			{
				builder.Write(intendation);
				builder.Write(field);
				// A vertical tab is a line break in Aspose.Words, so the names stay in the same
				// paragraph.
				builder.Write("\v");
			}
		}
	}
}
