/*
 * Defines the wage-record columns that the configurable CSV export can offer and how each column
 * turns one GarlatorLohnartDaten record into text. The factory returns one instance of each field
 * class. Each field pairs a fixed ExportFieldId with a localized DisplayName and a GetValue method
 * that receives the record, a format string and a culture. The numeric fields apply both the
 * format and the culture. The text fields return the stored value unchanged.
 */
using System.Collections.Generic;
using Jalbeno.Core.Export;
using Jalbeno.Perso.Export.Provider.ConfigurableWageDataExport.ExportFields;
using Jalbeno.Perso.Properties;
using Jalbeno.Perso.Export.GARLATOR;


namespace Jalbeno.Perso.Export.Provider.ConfigurableWageDataExport
{
    /// <summary>
    /// The export provider passes this factory and the configured field list to
    /// FieldExportDataBuilder, which builds the header and data rows from them.
    /// </summary>
    public class WageDataExportFieldFactory : ExportFieldFactoryBase<GarlatorLohnartDaten>
    {
        /// <summary>
        /// The order of this list sets the order in which available fields are offered. Each
        /// field's ExportFieldId must be unique.
        /// </summary>
        protected override IEnumerable<IExportField<GarlatorLohnartDaten>> FindAvailableFields()
        {
            // A new array is built on every call, so each call returns fresh field instances.
            return new IExportField<GarlatorLohnartDaten>[]
                {
                    new PersonnelNumberField(),
                    new InfoTypeField(),
                    new WageTypeField(),
                    new ValidityPeriodField(),
                    new AmountField(),
                    new NumHoursField(),
                    new AmountOrNumHoursField(),
                    new CostCenterNumberField()
                };
        }
    }
}

namespace Jalbeno.Perso.Export.Provider.ConfigurableWageDataExport.ExportFields
{
    public class PersonnelNumberField : WageDataExportFieldBase
    {
        public override string ExportFieldId
        {
            // The id is a lowercase literal kept apart from the localized display name, so it
            // stays the same whatever the UI language.
            get { return "personalnumber"; }
        }

        public override string DisplayName
        {
            // The caption comes from the resource file rather than a literal, so it can differ by
            // language while the id does not.
            get { return Resources.PersonnelNumberField_DisplayName; }
        }

        /// <summary>
        /// This ignores format and culture and always uses the default ToString of the personnel
        /// number.
        /// </summary>
        public override string GetValue(GarlatorLohnartDaten data, string format, System.Globalization.CultureInfo culture)
        {
            return data.PersonalNumber.ToString();
        }
    }

    public class InfoTypeField : WageDataExportFieldBase
    {
        public override string ExportFieldId
        {
            get { return "infotype"; }
        }

        public override string DisplayName
        {
            get { return Resources.InfoTypeField_DisplayName; }
        }

        /// <summary>
        /// The raw value is passed through, so the format settings have no effect on it.
        /// </summary>
        public override string GetValue(GarlatorLohnartDaten data, string format, System.Globalization.CultureInfo culture)
        {
            return data.Infotype;
        }
    }

    public class WageTypeField : WageDataExportFieldBase
    {
        public override string ExportFieldId
        {
            get { return "wagetype"; }
        }

        public override string DisplayName
        {
            get { return Resources.WageTypeField_DisplayName; }
        }

        /// <summary>
        /// Like the info type, the wage type is returned as stored, and the format and culture
        /// arguments are ignored.
        /// </summary>
        public override string GetValue(GarlatorLohnartDaten data, string format, System.Globalization.CultureInfo culture)
        {
            return data.WageType;
        }
    }

    public class ValidityPeriodField : WageDataExportFieldBase
    {
        public override string ExportFieldId
        {
            get { return "validityperiod"; }
        }

        public override string DisplayName
        {
            get { return Resources.ValidityPeriodField_DisplayName; }
        }

        /// <summary>
        /// Only the format is applied here. The culture argument is not used for the period.
        /// </summary>
        public override string GetValue(GarlatorLohnartDaten data, string format, System.Globalization.CultureInfo culture)
        {
            return data.ValidityPeriod.ToString(format);
        }
    }

    public class AmountField : WageDataExportFieldBase
    {
        public override string ExportFieldId
        {
            get { return "amount"; }
        }

        public override string DisplayName
        {
            get { return Resources.AmountField_DisplayName; }
        }

        /// <summary>
        /// Both the format and the culture apply here. Example: an amount of 1234 with format "N2"
        /// under German culture gives "1.234,00".
        /// </summary>
        public override string GetValue(GarlatorLohnartDaten data, string format, System.Globalization.CultureInfo culture)
        {
            return data.Amount.ToString(format, culture);
        }
    }

    public class NumHoursField : WageDataExportFieldBase
    {
        public override string ExportFieldId
        {
            get { return "numhours"; }
        }

        public override string DisplayName
        {
            get { return Resources.NumHoursField_DisplayName; }
        }

        /// <summary>
        /// Hours are formatted the same way as AmountField, using whatever format and culture are
        /// passed in for this column.
        /// </summary>
        public override string GetValue(GarlatorLohnartDaten data, string format, System.Globalization.CultureInfo culture)
        {
            return data.NumHours.ToString(format, culture);
        }
    }

    public class AmountOrNumHoursField : WageDataExportFieldBase
    {
        public override string ExportFieldId
        {
            get { return "amountornumhours"; }
        }

        public override string DisplayName
        {
            get { return Resources.AmountOrNumHoursField_DisplayName; }
        }

        /// <summary>
        /// The ternary chooses a single value before ToString is called, so the format and culture
        /// apply to whichever value is chosen.
        /// </summary>
        public override string GetValue(GarlatorLohnartDaten data, string format, System.Globalization.CultureInfo culture)
        {
            // Amount wins whenever it is non-zero. When Amount is 0, the hours are
            // used. Example: Amount 0 and NumHours 7.5 give 7.5, while Amount 12 and NumHours 7.5
            // give 12.
            return (data.Amount != 0 ? data.Amount : data.NumHours).ToString(format, culture);
        }
    }

}
