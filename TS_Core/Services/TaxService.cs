/*
 * Reads the sales tax rate from the cached calendar day of the date, keyed by the tax type's enum
 * value.
 */
using System;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Global;
using Jalbeno.Core.Interfaces;

namespace Jalbeno.Core.Services
{
    /// <summary>The ITaxService registered by the program start.</summary>
    public class TaxService : ITaxService
    {
        public double GetTaxValue(ts_DataTaxes.TaxType type, DateTime date)
        {
            return ts_evt.BasicCache.GetCalenderDay(date).GetSalesTax((int)type);
        }
    }
}
