/*
 * Turns a contract's fees per role into field text under "role.". Fees are given both as numbers
 * and, through NumberToString.ConvertCurrency, as words.
 */
using System.Collections.Generic;
using System.Linq;
using Jalbeno.Core.FieldConverter.Converter.Payment;
using Jalbeno.Core.FieldConverter.ConverterFields;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework.Converter.Interfaces;

namespace Jalbeno.Core.FieldConverter
{
    /// <summary>The fields of contract fees ("role."): production, cast (role name), period, fees in figures and words, performances.</summary>
    public class ContractRoleConverter : ConverterBase<ts_DataPersContractRolle>
    {
        /// <summary>
        /// Shared by all instances, with keys matched exactly. "production" prefers the production
        /// of the linked role, then the fee's own Production, then empty text, so a fee without a
        /// role can still name its production. Amounts use the format N2 and the performance count
        /// uses N0. "fee" and "feeword" both read VstHonorar, and the rehearsal pair both read
        /// ProbenHonorar.
        /// </summary>
        private static readonly Dictionary<string, IConverterField> FieldsLookup = new List<IConverterField>
        {
            new DynamicConverterField<ts_DataPersContractRolle>("production", (r, s) => r.Role != null ? r.Role.Stueck.Originaltitel : (r.Production == null ? string.Empty : r.Production.Originaltitel)),
            new DynamicConverterField<ts_DataPersContractRolle>("cast", (r, s) => r.Rolle),
            new DynamicConverterField<ts_DataPersContractRolle>("start", (r, s) => r.Von == null ? string.Empty : r.Von.Value.ToString(ContractConverter.Pattern(s))),
            new DynamicConverterField<ts_DataPersContractRolle>("end", (r, s) => r.Bis == null ? string.Empty : r.Bis.Value.ToString(ContractConverter.Pattern(s))),
            new DynamicNumberConverterField<ts_DataPersContractRolle>("fee", r => r.VstHonorar, "N2"),
            new DynamicConverterField<ts_DataPersContractRolle>("feeword", (r, s) => NumberToString.ConvertCurrency(r.VstHonorar)),
            new DynamicNumberConverterField<ts_DataPersContractRolle>("rehearsalfee", r => r.ProbenHonorar, "N2"),
            new DynamicConverterField<ts_DataPersContractRolle>("rehearsalfeeword", (r, s) => NumberToString.ConvertCurrency(r.ProbenHonorar)),
            new DynamicNumberConverterField<ts_DataPersContractRolle>("bonusfee", r => r.BonusFee, "N2"),
            new DynamicNumberConverterField<ts_DataPersContractRolle>("coverfee", r => r.CoverFee, "N2"),
            new DynamicNumberConverterField<ts_DataPersContractRolle>("performances", r => r.VstAnzahl, "N0"),
            new DynamicConverterField<ts_DataPersContractRolle>("feecomment", (r, s) => r.FeeComment)
        }.ToDictionary(f => f.Name);

        public ContractRoleConverter(ts_DataPersContractRolle role)
            : base(role)
        {
        }

        public ContractRoleConverter(IList<ts_DataPersContractRolle> roles)
            : base(roles)
        {
        }

        public override string FieldNamePrefix
        {
            get { return "role."; }
        }

        public override Dictionary<string, IConverterField> Fields
        {
            get { return FieldsLookup; }
        }
    }
}
