/*
 * Exposes a contract data sheet under "ContractSheetData.". It has one field that lists the season
 * names, and a "contract." branch that passes the sheet's contract to a contract converter. Both
 * tables are static and built once for all instances.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Jalbeno.Core.FieldConverter.ConverterFields;
using Jalbeno.Framework.Converter.Interfaces;

namespace Jalbeno.Core.FieldConverter.Converter.Contract
{
    /// <summary>The fields of a contract data sheet ("ContractSheetData."): its seasons, and the contract's fields under "contract.".</summary>
    public class ContractDataSheetDataConverter : ConverterBase<ContractDataSheetData>
    {
        private static readonly Dictionary<string, IConverterField> s_fields = new IConverterField[]
            {
                new DynamicConverterField<ContractDataSheetData>("seasons", "The names of the seasons of the sheet", (data, settings) => string.Join(", ", data.SeasonsData.Select(s => s.Season.Name)))
            }.ToDictionary(f => f.Name, StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Each lookup builds a new contract converter over the sheet's current contract.
        /// </summary>
        private static readonly Dictionary<string, Func<ContractDataSheetData, IConverter>> s_subConverter = new Dictionary<string, Func<ContractDataSheetData, IConverter>>
            {
                { "contract.", data => new ContractConverter(data.Contract) }
            };

        public ContractDataSheetDataConverter(ContractDataSheetData data) : base(data)
        {
        }

        public override string FieldNamePrefix
        {
            get { return "ContractSheetData."; }
        }

        public override Dictionary<string, IConverterField> Fields
        {
            get { return s_fields; }
        }

        public override Dictionary<string, Func<ContractDataSheetData, IConverter>> SubConverter
        {
            get { return s_subConverter; }
        }
    }
}
