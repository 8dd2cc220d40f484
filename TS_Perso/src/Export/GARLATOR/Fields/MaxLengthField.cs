/*
 * Export field that caps text at a maximum length without padding: null or empty becomes an empty
 * string, and other text goes through Left(MaxLength).
 */
using Jalbeno.Framework.Extensions;

namespace Jalbeno.Perso.Export.GARLATOR.Fields
{
	public class MaxLengthField : IExportField
	{
		public MaxLengthField(string name, string value, int maxLength)
		{
			Name = name;
			MaxLength = maxLength;
			Value = GetValueString(value);
		}

		public int MaxLength
		{
			get;
			private set;
		}

		public string Name
		{
			get;
			private set;
		}

		public string Value
		{
			get;
			private set;
		}

		public string GetValueString(string value)
		{
			if (string.IsNullOrEmpty(value))
			{
				return string.Empty;
			}
			return value.Left(MaxLength);
		}
	}
}
