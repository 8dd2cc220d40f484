using Jalbeno.Framework.Tools;

namespace Jalbeno.DataClasses.Personal
{
    /// <summary>
    /// Selects contracts for ts_DataPersContract_C: running on some day of the Period, of persons only
    /// (not companies) when CompanyOrPerson says so, of active persons only unless ActiveInactiveFilter is
    /// Both.
    /// </summary>
    public class ContractFilter
    {
        public Zeitraum? Period { get; set; }

        public PersonFilter.CompanyPerson CompanyOrPerson { get; set; }

        public FilterActiveInactivePersons ActiveInactiveFilter { get; set; }
    }
}
