using Jalbeno.Framework.Tools;

namespace Jalbeno.DataClasses.Perso
{
    public partial class ts_DataZeitkontenMonat
    {
        /// <summary>The month of the value as yyyyMM.</summary>
        public int JahrMonat
        {
            get { return YearMonth.Year * 100 + YearMonth.Month; }
            set { YearMonth = new YearMonth(value / 100, value % 100); }
        }
    }
}
