/*
 * Defines the columns of the time account CSV export as an ordered list of header names paired
 * with value selectors over a monthly time account record. TimeAccountExportProvider takes the
 * header row from the builder's GetHeader and one row per record from GetData.
 */
using System;
using Jalbeno.Core.Export;
using Jalbeno.DataClasses.Perso;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework.Extensions;

namespace Jalbeno.Perso.Export.Provider.TimeAccount {
    internal class TimeAccountDataBuilder : CsvDataBuilder<ts_DataZeitkontenMonat> {
        /// <summary>
        /// Array order is column order. Hours uses the "N2" format: two decimals and the current
        /// culture's group separator, so 1234.5 becomes "1,234.50" under en-US. The cost center
        /// columns give an empty string when EffectiveCostCenter is null. The other selectors
        /// follow chains such as Contract.ContractPerso.Arbeitsbereich.DienstplanArten with no null
        /// check, so every link must be set.
        /// </summary>
        protected override Tuple<string, System.Func< ts_DataZeitkontenMonat, object>>[] InitializeFunctions() {
            return new[] {
                new Tuple<string, System.Func<ts_DataZeitkontenMonat, object>>( "Year", data => data.YearMonth.Year ),
                new Tuple<string, System.Func<ts_DataZeitkontenMonat, object>>( "Month", data => data.YearMonth.Month ),
                new Tuple<string, System.Func<ts_DataZeitkontenMonat, object>>( "YearMonth", data => data.JahrMonat ),
                new Tuple<string, System.Func<ts_DataZeitkontenMonat, object>>( "Hours", data => data.Wert.ToString("N2") ),
                new Tuple<string, System.Func<ts_DataZeitkontenMonat, object>>( "Account", data => data.TimeAccount.Name ),
                new Tuple<string, System.Func<ts_DataZeitkontenMonat, object>>( "Type", data => data.ZmType.ConvertToString() ),
                new Tuple<string, System.Func<ts_DataZeitkontenMonat, object>>( "Department", data => data.Contract.ContractPerso.Arbeitsbereich.DienstplanArten.ShortName ),
                new Tuple<string, System.Func<ts_DataZeitkontenMonat, object>>( "PersonName", data => data.Contract.Person.Suchname ),
                new Tuple<string, System.Func<ts_DataZeitkontenMonat, object>>( "PersonnelNo", data => data.Contract.Person.PersonnelNo ),
                new Tuple<string, System.Func<ts_DataZeitkontenMonat, object>>( "CostCenterNo", data => data.Contract.EffectiveCostCenter == null?string.Empty:data.Contract.EffectiveCostCenter.Number ),
                new Tuple<string, System.Func<ts_DataZeitkontenMonat, object>>( "CostCenterName", data => data.Contract.EffectiveCostCenter == null?string.Empty:data.Contract.EffectiveCostCenter.Description  ),
                };
        }
    }
}
