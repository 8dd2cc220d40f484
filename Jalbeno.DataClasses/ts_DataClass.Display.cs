namespace Jalbeno.DataClasses
{
    public abstract partial class ts_DataClass
    {
        /// <summary>The text lists and combo boxes show for the row (its ToString).</summary>
        public string DisplayValue
        {
            get { return ToString(); }
        }
    }
}
