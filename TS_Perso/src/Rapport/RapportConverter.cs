/*
 * Turns report rows into named text values for a field-based converter. The static constructor
 * builds the field table once, keyed by field name, and registers a contract sub-converter under
 * that converter's own prefix when one can be built. InternalGetValue looks up a field by name
 * only when the request's variant matches the contract's sheet name, and otherwise yields an empty
 * string. GetContractConverter builds a contract converter positioned on the row's contract.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Jalbeno.Core;
using Jalbeno.Core.FieldConverter;
using Jalbeno.Core.FieldConverter.ConverterFields;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework.Aspose;
using Jalbeno.Framework.Converter.Interfaces;
using Jalbeno.Framework.Exceptions;
using Jalbeno.Framework.Tools;

namespace Jalbeno.Perso.Rapport
{
    public class RapportConverter : ConverterBase<RapportMatrix>
    {
        #region private static Fields

        /// <summary>
        /// Shared by every instance and filled once in the static constructor.
        /// </summary>
        static Dictionary<string, IConverterField> m_fields;
        static Dictionary<string, Func<RapportMatrix, IConverter>> m_subConverter;

        #endregion private static Fields

        static RapportConverter()
        {
            var lstFields = new List<IConverterField> 
                { 
                    new RapportSumConverterField("sums"),
                    new DynamicConverterField<RapportMatrix>("sheetname", (data, settings) => data.Contract.ContractType.PersoParameter.Rapport.Mappe),
                    new DynamicConverterField<RapportMatrix>("month", (data, settings) => data.YearMonth.Month.ToString("00")),
                    new DynamicConverterField<RapportMatrix>("year", (data, settings) => data.YearMonth.Year.ToString()),
                    new DynamicConverterField<RapportMatrix>("accountingmonth", (data, settings) => new Zeitraum(data.YearMonth).ToString()),
                 };

            // ToDictionary throws on a repeated name, so every field name in the list must be
            // unique.
            m_fields = lstFields.ToDictionary(a => a.Name);
            m_subConverter = new Dictionary<string, Func<RapportMatrix, IConverter>>();

            // The null call only yields an instance whose prefix can be read; if it returns null,
            // no contract sub-converter is registered.
            var persoConverter = GetContractConverter(null);
            if (persoConverter != null)
                m_subConverter.Add(persoConverter.FieldNamePrefix, GetContractConverter);
        }

        public RapportConverter(RapportMatrix data)
            : base(data)
        { }

        public RapportConverter(IList<RapportMatrix> data)
            : base(data)
        { }

        private static IConverter GetContractConverter(RapportMatrix rm)
        {
            try
            {
                if (rm == null)
                    return new ContractConverter((ts_DataPersContract)null);

                var contract = new ContractConverter(rm.Contract);
                // Advances to the first record so the sub-converter reads the row's contract.
                contract.MoveNext();

                return contract;
            }
            catch (NoUserRightsException e)
            {
                var messageService = Dependency.Resolve<Core.IMessageService>();
                messageService.ShowError(e);
                // Null tells the caller there is no contract converter, after the user has seen
                // the error.
                return null;
            }
        }

        #region public Members

        public override string FieldNamePrefix { get { return "Rapport"; } }

        protected override bool InternalGetValue(RapportMatrix data, string fieldName, out string fieldValue, string pattern, object parameters)
        {
            if (parameters is IConverterFieldSetting)
            {
                var settings = ((IConverterFieldSetting)parameters).Settings as FieldConverterParameters;
                // A null variant matches every sheet; otherwise only rows whose sheet name equals
                // it, e.g. variant "A" with sheet "B" gives an empty value.
                if (settings.Variant == null || settings.Variant == data.Contract.ContractType.PersoParameter.Rapport.Mappe)
                {
                    // A field name missing from the table throws KeyNotFoundException here.
                    fieldValue = (m_fields[fieldName] as IConverterField<RapportMatrix>).GetValue(data, settings, SettingsDictionary);
                    return true;
                }
            }

            // Still returns true, so a skipped or unmatched field resolves to an empty string
            // instead of failing.
            fieldValue = string.Empty;
            return true;
        }

        public override Dictionary<string, IConverterField> Fields { get { return m_fields; } }
        public override Dictionary<string, Func<RapportMatrix, IConverter>> SubConverter
        {
            get { return m_subConverter; }
        }
        #endregion public Members
    }

    /// <summary>
    /// Holds a report row together with the pattern and parameters of a field request.
    /// </summary>
    class FunctionParameters
    {
        public RapportMatrix Data { get; set; }

        public string Pattern { get; set; }

        public object Parameters { get; set; }
    }
}
