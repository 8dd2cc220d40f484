namespace Jalbeno.DataClasses.Perso
{
    public partial class ts_DataZulagen
    {
        /// <summary>The short name of the bonus (its name; LongName is the full one).</summary>
        public string ShortName
        {
            get { return Name; }
        }
    }
}
