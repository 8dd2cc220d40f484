/*
 * Supplies a contract document's own values to templates. It also chains to a contract converter
 * of the document's contract, built on demand from a shared list of factories.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Jalbeno.Core.FieldConverter.ConverterFields;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework.Converter.Interfaces;

namespace Jalbeno.Core.FieldConverter
{
    /// <summary>The fields of contract documents ("contractconfirmation."): date and kind; the fields of the document's contract answer the others.</summary>
    public class ContractConfirmationConverter : ConverterBase<ts_DataPersContractConfirmation>
    {
        /// <summary>
        /// Shared by all instances, with keys matched exactly including case. The date uses the
        /// setting's pattern, or the short date "d" through ContractConverter.Pattern.
        /// </summary>
        private static readonly Dictionary<string, IConverterField> FieldsLookup = new List<IConverterField>
        {
            new DynamicConverterField<ts_DataPersContractConfirmation>("date", (c, s) => c.DocumentDate.ToString(ContractConverter.Pattern(s))),
            new DynamicConverterField<ts_DataPersContractConfirmation>("documenttype", (c, s) => c.DocumentType.ToString())
        }.ToDictionary(f => f.Name);

        /// <summary>
        /// Holds factories without a name prefix. Each factory is called with the document and
        /// wraps that document's Contract, so every confirmation converts its own contract.
        /// </summary>
        private static readonly List<Func<ts_DataPersContractConfirmation, IConverter>> DirectSubConverterList =
            new List<Func<ts_DataPersContractConfirmation, IConverter>> { c => new ContractConverter(c.Contract) };

        public ContractConfirmationConverter(ts_DataPersContractConfirmation confirmation)
            : base(confirmation)
        {
        }

        public override string FieldNamePrefix
        {
            get { return "contractconfirmation."; }
        }

        public override Dictionary<string, IConverterField> Fields
        {
            get { return FieldsLookup; }
        }

        protected override List<Func<ts_DataPersContractConfirmation, IConverter>> DirectSubConverter
        {
            get { return DirectSubConverterList; }
        }
    }
}
