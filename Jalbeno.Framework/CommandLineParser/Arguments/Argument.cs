namespace Jalbeno.Framework.CommandLineParser.Arguments
{
    /// <summary>
    /// An argument of the command line, named by a short name (one character, ' ' for none) and a long
    /// name.
    /// </summary>
    public abstract class Argument
    {
        protected Argument(char shortName, string longName)
        {
            ShortName = shortName;
            LongName = longName;
            Optional = true;
        }

        public char ShortName { get; private set; }

        public string LongName { get; private set; }

        private readonly System.Collections.Generic.List<string> m_aliases = new System.Collections.Generic.List<string>();

        /// <summary>Other long names of the argument.</summary>
        public System.Collections.Generic.IList<string> Aliases
        {
            get { return m_aliases; }
        }

        public void AddAlias(string alias)
        {
            m_aliases.Add(alias);
        }

        /// <summary>False for an argument that must be given (for jobs: the one that selects the job).</summary>
        public bool Optional { get; set; }

        /// <summary>True once the argument was found on the command line.</summary>
        public bool Parsed { get; internal set; }

        /// <summary>True when the argument is followed by a value.</summary>
        internal abstract bool TakesValue { get; }

        /// <summary>Takes the value that followed the argument (null for a switch).</summary>
        internal abstract void Parse(string value);
    }
}
