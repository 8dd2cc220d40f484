/*
 * Maps a cash fund record to named output fields: its number, permanence flag, opening date and
 * description. Fields under the "Owner." key are routed to a user converter built from the fund's
 * owner. Both tables are static and case-insensitive, so every instance shares them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Jalbeno.Core.FieldConverter;
using Jalbeno.Core.FieldConverter.Converter.Contact;
using Jalbeno.Core.FieldConverter.ConverterFields;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Security;
using Jalbeno.Framework.Converter.Interfaces;
using Jalbeno.Order.Properties;

namespace Jalbeno.Order.Converter
{
    public class CashFundConverter : ConverterBase<ts_DataCashFund>
    {
        private static readonly Dictionary<string, IConverterField> FieldsLookup = new IConverterField[]
        {
            new DynamicConverterField<ts_DataCashFund>("Number", Resources.CashFundConverter_Number_Description,
                (data, sett, dict) => data.CashFundNumber),
            new DynamicBoolConverterField<ts_DataCashFund>("IsPermanent", Resources.CashFundConverter_IsPermanent_Description,
                (data) => data.IsPermanent),
            new DynamicDateTimeConverterField<ts_DataCashFund>("OpenedOn", Resources.CashFundConverter_OpenedOn_Description, data => data.OpenedOn,
                "d"),
            new DynamicConverterField<ts_DataCashFund>("Description", Resources.CashFundConverter_Description_Description,
                (data, sett, dict) => data.Description),
        }.ToDictionary(f => f.Name, f => f, StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// The factory keeps three cases apart. A null fund gives a UserConverter over a null user,
        /// a fund with no owner gives an EmptyConverter, and otherwise the owner user is wrapped.
        /// The IConverter cast lets the branches of the conditional share one type.
        /// </summary>
        private static readonly Dictionary<string, Func<ts_DataCashFund, IConverter>> SubConverterLookup = 
            new Dictionary<string, Func<ts_DataCashFund, IConverter>>(StringComparer.OrdinalIgnoreCase)
        {
            { "Owner.", data => data != null ? 
                (data.OwnerUser == null ? (IConverter)new EmptyConverter() : new UserConverter(data.OwnerUser)) : new UserConverter((ts_DataUser)null) },
        };

        public CashFundConverter(ts_DataCashFund data) : base(data)
        {
        }

        public override string FieldNamePrefix => "CashFund.";

        public override Dictionary<string, IConverterField> Fields => FieldsLookup;

        public override Dictionary<string, Func<ts_DataCashFund, IConverter>> SubConverter => SubConverterLookup;
    }
}
