/*
 * Fixed-length field that right-aligns a number or numeric text and pads it with zeros on the
 * left, so 42 with length 5 becomes "00042".
 */
using Jalbeno.Core.Export;

namespace Jalbeno.Perso.Export.GARLATOR.Fields
{
	public class FixedLengthNumberField : FixedLengthField
	{
		public FixedLengthNumberField(string name, int value, int length)
			: base(name, value.ToString(), length, Alignment.Right, '0')
		{

		}

		public FixedLengthNumberField(string name, long value, int length)
			: base(name, value.ToString(), length, Alignment.Right, '0')
		{

		}

		public FixedLengthNumberField(string name, string value, int length)
			: base(name, value, length, Alignment.Right, '0')
		{

		}
	}
}
