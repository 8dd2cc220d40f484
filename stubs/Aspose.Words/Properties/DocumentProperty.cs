// Stand-in for Aspose.Words (not to be had): a named document property.
using System;
using System.Globalization;

namespace Aspose.Words.Properties
{
    public class DocumentProperty
    {
        internal DocumentProperty(string name, object value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; private set; }
        public object Value { get; set; }

        public PropertyType Type
        {
            get
            {
                if (Value is bool) return PropertyType.Boolean;
                if (Value is DateTime) return PropertyType.DateTime;
                if (Value is double) return PropertyType.Double;
                if (Value is int) return PropertyType.Number;
                if (Value is string) return PropertyType.String;
                // A string[] or object[] value falls to Other here; Aspose.Words reports those as
                // StringArray or ObjectArray.
                return PropertyType.Other;
            }
        }

        public bool ToBool() { return Convert.ToBoolean(Value, CultureInfo.InvariantCulture); }
        public DateTime ToDateTime() { return Convert.ToDateTime(Value, CultureInfo.InvariantCulture); }
        public double ToDouble() { return Convert.ToDouble(Value, CultureInfo.InvariantCulture); }
        public int ToInt() { return Convert.ToInt32(Value, CultureInfo.InvariantCulture); }

        public override string ToString()
        {
            return Convert.ToString(Value, CultureInfo.CurrentCulture);
        }
    }
}
