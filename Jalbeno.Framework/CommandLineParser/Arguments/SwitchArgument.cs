/*
 * A value-less argument whose Value starts at the given default and becomes true once it appears
 * on the command line.
 */
namespace Jalbeno.Framework.CommandLineParser.Arguments
{
    /// <summary>An argument without a value: present means true.</summary>
    public class SwitchArgument : Argument
    {
        public SwitchArgument(char shortName, string longName, bool defaultValue)
            : base(shortName, longName)
        {
            Value = defaultValue;
        }

        public bool Value { get; private set; }

        internal override bool TakesValue
        {
            get { return false; }
        }

        /// <summary>
        /// The value is ignored and the result is always true, so a switch whose default is true
        /// cannot be turned off from the command line.
        /// </summary>
        internal override void Parse(string value)
        {
            Value = true;
        }
    }
}
