using System;
using Jalbeno.DataClasses;

namespace Jalbeno.Core.Interfaces
{
    /// <summary>Tax rates. Its members come with the parts that call them.</summary>
    public interface ITaxService
    {
        /// <summary>The rate in percent of the kind of sales tax on the date; 0 when there is none.</summary>
        double GetTaxValue(ts_DataTaxes.TaxType type, DateTime date);
    }
}
