/*
 * Abstract base for contract export fields. Subclasses supply the value, id and display name, and
 * the shared ToString returns the display name so every field prints as its label.
 */
using System.Globalization;
using Jalbeno.Core.Export;
using Jalbeno.DataClasses.Personal;

namespace Jalbeno.Contract.Export.ExportFields
{
    public abstract class ContractExportFieldBase : IExportField<ts_DataPersContract>
    {
        #region Implementation of IExportField<T>

        public abstract string GetValue(ts_DataPersContract data, string format, CultureInfo culture);

        public abstract string ExportFieldId { get; }
        public abstract string DisplayName { get; }

        #endregion

        public override string ToString()
        {
            return DisplayName;
        }
    }
}
