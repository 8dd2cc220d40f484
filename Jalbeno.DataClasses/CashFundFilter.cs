/*
 * Turns the set criteria into one SQL condition for the cash fund query. Unset criteria add
 * nothing, so an empty filter selects every fund.
 */
using System.Collections.Generic;
using System.Linq;
using Jalbeno.DataClasses.Budget;
using Jalbeno.DataClasses.Security;
using Jalbeno.Framework.Tools;

namespace Jalbeno.DataClasses
{
    /// <summary>Selects cash funds for ts_DataCashFund_C: those open in the period, of the owner and of the cost centres (each set criterion narrows).</summary>
    public class CashFundFilter
    {
        public Zeitraum? Period { get; set; }

        public ts_DataUser UserOwner { get; set; }

        public IList<ts_DataCostCenter> CostCenters { get; set; }

        internal SqlWhere ToWhere()
        {
            SqlWhere where = new SqlWhere();
            // The base date period counts as no period and adds no condition.
            if (Period != null && !Period.Value.Equals(ts_DateTime.BaseDatePeriod))
            {
                where.Add("(t.OpenedOn IS NULL OR t.OpenedOn < {0}) AND (t.ClosedOn IS NULL OR t.ClosedOn >= {1})", ts_DataClass.DayAfter(Period.Value.End), Period.Value.Start.Date);
            }
            if (UserOwner != null)
            {
                where.Add("t.OwnerUser = {0}", UserOwner.UserName);
            }
            // Only a null list adds no condition; an empty list is still passed to AddIn.
            if (CostCenters != null)
            {
                where.AddIn("t.CostCenterId", CostCenters.Select(c => c.CostCenterId));
            }
            return where;
        }
    }
}
