using System.Linq;

namespace Jalbeno.DataClasses.Personal
{
    public partial class ts_DataPersonal_C
    {
        /// <summary>The conditions of the address lists: contract types (or no contract) and birthdays in the period.</summary>
        private static void AddAddressPlanConditions(SqlWhere where, PersonFilter filter)
        {
            if (filter.ContractTypes != null)
            {
                string condition = "t.PersNr IN (SELECT c.PersNr FROM PersContract c WHERE c.VorlagenId IN " + where.In(filter.ContractTypes.Select(c => (object)c.VorlagenId).DefaultIfEmpty(-1)) + ")";
                if (filter.WithNoContract)
                    condition += " OR t.PersNr NOT IN (SELECT c.PersNr FROM PersContract c)";
                where.AddRaw(condition);
            }
            if (filter.FilterWithBirthDay && filter.Period != null)
            {
                // The birthday (month and day) falls into the period of the filter.
                string birthday = "(EXTRACT(MONTH FROM d.Geburtsdatum) * 100 + EXTRACT(DAY FROM d.Geburtsdatum))";
                where.Add("t.PersNr IN (SELECT d.PersNr FROM PersDetails d WHERE d.Geburtsdatum IS NOT NULL AND " + birthday + " BETWEEN {0} AND {1})",
                    filter.Period.Value.Start.Month * 100 + filter.Period.Value.Start.Day, filter.Period.Value.End.Month * 100 + filter.Period.Value.End.Day);
            }
        }
    }
}
