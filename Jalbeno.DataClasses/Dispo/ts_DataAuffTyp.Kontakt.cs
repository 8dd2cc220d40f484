namespace Jalbeno.DataClasses.Dispo
{
    public partial class ts_DataAuffTyp
    {
        /// <summary>The short name of the type (its print name, else its name).</summary>
        public string ShortName
        {
            get { return string.IsNullOrEmpty(PrintName) ? Name : PrintName; }
        }
    }
}
