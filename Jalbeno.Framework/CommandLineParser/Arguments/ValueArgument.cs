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

        public ValueArgument(char shortName, string longName, string description)
            : this(shortName, longName)
        {
            Description = description;
        }

        /// <summary>What the argument gives, for the help of the job.</summary>
        public string Description { get; private set; }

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
