using System.ComponentModel;
using System.Globalization;

namespace Jalbeno.Framework.CommandLineParser.Arguments
{
    /// <summary>An argument followed by a value of type T ("/name value" or "/name=value").</summary>
    public class ValueArgument<T> : Argument
    {
        public ValueArgument(char shortName, string longName)
            : base(shortName, longName)
        {
        }

        public T Value { get; private set; }

        internal override bool TakesValue
        {
            get { return true; }
        }

        internal override void Parse(string value)
        {
            Value = (T)TypeDescriptor.GetConverter(typeof(T)).ConvertFromString(null, CultureInfo.InvariantCulture, value);
        }
    }
}
