namespace Jalbeno.Framework
{
    /// <summary>A code with its name (e.g. of a country), shown and bound by both.</summary>
    public class cn<TCode, TName>
    {
        public cn(TCode code, TName name)
        {
            Code = code;
            Name = name;
        }

        public TCode Code { get; private set; }

        public TName Name { get; private set; }

        /// <summary>The code, as the short name lookups bind to.</summary>
        public TCode ShortName
        {
            get { return Code; }
        }

        public override string ToString()
        {
            return Name == null || string.IsNullOrEmpty(Name.ToString()) ? System.Convert.ToString(Code) : Name.ToString();
        }
    }
}
