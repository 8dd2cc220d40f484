/*
 * Export field fitted to a fixed length: shorter text is padded on the side opposite its
 * alignment, null or empty text becomes all padding, and other text goes through Left(Length).
 */
using Jalbeno.Core.Export;
using Jalbeno.Framework.Extensions;

namespace Jalbeno.Perso.Export.GARLATOR.Fields
{
	public class FixedLengthField : IExportField
	{
		public FixedLengthField(string name, string value, int length, Alignment alignment, char paddChar)
		{
			Name = name;
			Length = length;
			Alignment = alignment;
			PaddingCharacter = paddChar;
			// GetValueString reads Length, Alignment and PaddingCharacter, so they must be
			// assigned before this call.
			Value = GetValueString(value);
		}

		/// <summary>
		/// Keeps the value unchanged, with no padding or fitting.
		/// </summary>
		public FixedLengthField(string name, string value, int length)
		{
			Name = name;
			Length = length;
			Value = value;
		}

		public int Length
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

		public Alignment Alignment
		{
			get;
			protected set;
		}

		public char PaddingCharacter
		{
			get;
			protected set;
		}

		public string GetValueString(string originalValue)
		{
			if (string.IsNullOrEmpty(originalValue))
			{
				return new string(PaddingCharacter, Length);
			}
			if (originalValue.Length < Length)
			{
				if (Alignment == Alignment.Left)
				{
					return originalValue.PadRight(Length, PaddingCharacter);
				}
				else
				{
					return originalValue.PadLeft(Length, PaddingCharacter);
				}
			}
			return originalValue.Left(Length);
		}
	}
}
