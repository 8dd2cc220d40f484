// Stand-in for C1.C1Preview.Unit (ComponentOne C1Preview, not served): a length with its unit, or
// Auto.
using System;
using System.Globalization;

namespace C1.C1Preview
{
    public struct Unit
    {
        public static readonly Unit Auto = new Unit(0, UnitTypeEnum.Auto);

        public Unit(double value, UnitTypeEnum units)
        {
            Value = value;
            Units = units;
        }

        /// <summary>Reads "1.5mm", "2pt", "3cm", "1in", "100tw"; a plain number is in document units.</summary>
        public Unit(string text)
        {
            string s = (text ?? "").Trim().ToLowerInvariant();
            Units = UnitTypeEnum.Document;
            foreach (var suffix in new[] { "pt", "mm", "cm", "in", "tw" })
            {
                if (s.EndsWith(suffix))
                {
                    Units = suffix == "pt" ? UnitTypeEnum.Point : suffix == "mm" ? UnitTypeEnum.Mm : suffix == "cm" ? UnitTypeEnum.Cm
                        : suffix == "in" ? UnitTypeEnum.Inch : UnitTypeEnum.Twips;
                    s = s.Substring(0, s.Length - 2);
                    break;
                }
            }
            Value = s.Length == 0 ? 0 : double.Parse(s, CultureInfo.InvariantCulture);
        }

        /// <summary>A length written as text, e.g. "0.5mm".</summary>
        /// <summary>A number is a length in the document's unit.</summary>
        public static implicit operator Unit(double value)
        {
            return new Unit(value, UnitTypeEnum.Document);
        }

        public static implicit operator Unit(string text)
        {
            return new Unit(text);
        }

        public double Value { get; }

        private UnitTypeEnum Units { get; }

        private bool IsAuto => Units == UnitTypeEnum.Auto;

        /// <summary>The length in points (a number in the document's unit taken in inches, its default); NaN for Auto.</summary>
        internal float Points
        {
            get
            {
                switch (Units)
                {
                    case UnitTypeEnum.Auto: return float.NaN;
                    case UnitTypeEnum.Twips: return (float)Value / 20;
                    case UnitTypeEnum.Point: return (float)Value;
                    case UnitTypeEnum.Mm: return (float)(Value * 72 / 25.4);
                    case UnitTypeEnum.Cm: return (float)(Value * 72 / 2.54);
                    case UnitTypeEnum.Pixel: return (float)Value * 72 / 96;
                    default: return (float)Value * 72;
                }
            }
        }

        public override string ToString()
        {
            return IsAuto ? "Auto" : Value.ToString(CultureInfo.InvariantCulture) + " " + Units;
        }
    }
}
