/*
 * String helpers for converting CSV text to typed values, generating numbered names and doing
 * small text clean-ups.
 */
using System;
using System.Linq;
using System.Text;

namespace ClassLibrary.Classes.ExtensionMethods
{
	public static class StringExtensions
	{
		public static string UpperFirstChar(this string value)
		{
			if (String.IsNullOrEmpty(value))
				return value;
			return value.First().ToString().ToUpper() + String.Join("", value.Skip(1));
		}

		public static object ConvertData(this string data, Type t)
		{
			// Unparsable or empty text becomes DBNull for int and TimeSpan, so a blank cell is
			// stored as a database null.
			if (t == typeof(int))
			{
				int i;
				if (int.TryParse(data, out i))
					return i;
				else
					return DBNull.Value;
			}
			else if (t == typeof(DateTime))
			{
				// Only blank text gives DBNull here; non-blank text that is not a date makes
				// Convert.ToDateTime throw.
				if (String.IsNullOrWhiteSpace(data) == false)
					return Convert.ToDateTime(data);
				else
					return DBNull.Value;
			}
			else if (t == typeof(bool))
			{
				// Empty text counts as false; any value other than '1' and '0', null included,
				// throws InvalidCastException.
				switch (data)
				{
					case "1":
						return true;
					case "0":
						return false;
					case "":
						return false;
					default:
						throw new InvalidCastException();
				}
			}
			else if (t == typeof(TimeSpan))
			{
				TimeSpan ts;
				if (TimeSpan.TryParse(data, out ts))
					return ts;
				else
					return DBNull.Value;
			}

			// Any other target type gets the string back unchanged.
			return data;
		}

		public static bool IsZipFileExtension(this string extension)
		{
			switch (extension)
			{
				// The comparison is case-sensitive, so '.ZIP' returns false.
				case ".zip":
					return true;
			}

			return false;
		}

		public static string Increment(this string value)
		{
			// Examples: 'name_3' gives 'name_4'; 'name' has no '_', so pos is -1 and it gives
			// 'name_1'; and '7' gives '8'.
			int pos = value.LastIndexOf('_');
			string strSub = value.Substring(pos + 1);

			int incrementedValue;
			if (int.TryParse(strSub, out incrementedValue))
			{
				incrementedValue++;
				return value.Substring(0, pos + 1) + incrementedValue.ToString();
			}
			else
			{
				return value + "_1";
			}
		}

		public static string RemoveWhiteSpaces(this string valueWithSpaces)
		{
			StringBuilder strBuilder = new StringBuilder();
			foreach (char character in valueWithSpaces)
			{
				// Only the space character is dropped; tabs and line breaks stay.
				if (character != ' ')
					strBuilder.Append(character);
			}

			return strBuilder.ToString();
		}
	}
}
