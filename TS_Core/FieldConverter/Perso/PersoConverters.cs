/*
 * Turns domain objects into named text fields. Each converter pairs a field-name prefix with a
 * table of DynamicConverterField entries, and each entry is a lambda from the current record and
 * the field's setting to a string. ConverterFormat.Date is the shared date formatter for the
 * period, activity, application and season fields. DepartmentApplicationConverter adds a child
 * table "contracts", which the nested ContractValueConverter builds from the current application's
 * ContractsWithValue. The partial DapartmentApplication at the end supplies the properties those
 * application fields read.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Jalbeno.Core.DataModel;
using Jalbeno.Core.FieldConverter.ConverterFields;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Perso;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework.Converter.Interfaces;
using Jalbeno.Framework.Tools;

namespace Jalbeno.Core.FieldConverter
{
    internal static class ConverterFormat
    {
        /// <summary>The date formatted with the field's pattern (default: short date).</summary>
        public static string Date(DateTime date, IConverterFieldSetting setting)
        {
            // A null setting and an empty Pattern both fall back to "d", the current culture's
            // short date pattern. Any other pattern is passed unchanged to DateTime.ToString.
            string pattern = setting == null || string.IsNullOrEmpty(setting.Pattern) ? "d" : setting.Pattern;
            return date.ToString(pattern, CultureInfo.CurrentCulture);
        }
    }

    /// <summary>The fields of a period ("period."): start, end and the period as text.</summary>
    public class PeriodConverter : ConverterBase<Zeitraum>
    {
        /// <summary>
        /// The table is built once per type and shared by every instance. Names are matched
        /// ignoring case, so "Start" and "start" reach the same entry. A duplicate name would make
        /// ToDictionary throw when the type is initialized.
        /// </summary>
        private static readonly Dictionary<string, IConverterField> s_fields = new IConverterField[]
        {
            new DynamicConverterField<Zeitraum>("start", (p, s) => ConverterFormat.Date(p.Start, s)),
            new DynamicConverterField<Zeitraum>("end", (p, s) => ConverterFormat.Date(p.End, s)),
            new DynamicConverterField<Zeitraum>("text", (p, s) => p.ToString()),
        }.ToDictionary(f => f.Name, StringComparer.OrdinalIgnoreCase);

        public PeriodConverter(Zeitraum period) : base(period)
        {
        }

        public override string FieldNamePrefix { get { return "period."; } }

        public override Dictionary<string, IConverterField> Fields { get { return s_fields; } }
    }

    /// <summary>The fields of activities ("activity."): date, times, title, type, stage and note.</summary>
    public class ActivityConverter : ConverterBase<ts_DataAuff>
    {
        /// <summary>
        /// Every entry checks the activity for null first, because the single-activity constructor
        /// may put a null into the list. Start and end default to the pattern HH:mm, so a start at
        /// half past two in the afternoon prints as 14:30.
        /// </summary>
        private static readonly Dictionary<string, IConverterField> s_fields = new IConverterField[]
        {
            new DynamicConverterField<ts_DataAuff>("date", (a, s) => a == null ? string.Empty : ConverterFormat.Date(a.Datum, s)),
            new DynamicConverterField<ts_DataAuff>("start", (a, s) => a == null ? string.Empty : a.Start.ToString(string.IsNullOrEmpty(s.Pattern) ? "HH:mm" : s.Pattern, CultureInfo.CurrentCulture)),
            new DynamicConverterField<ts_DataAuff>("end", (a, s) => a == null ? string.Empty : a.End.ToString(string.IsNullOrEmpty(s.Pattern) ? "HH:mm" : s.Pattern, CultureInfo.CurrentCulture)),
            new DynamicConverterField<ts_DataAuff>("title", (a, s) => a == null ? string.Empty : a.Titel),
            new DynamicConverterField<ts_DataAuff>("type", (a, s) => a == null || a.AuffTyp == null ? string.Empty : a.AuffTyp.Name),
            new DynamicConverterField<ts_DataAuff>("stage", (a, s) => a == null || a.Buehne == null ? string.Empty : a.Buehne.Name),
            new DynamicConverterField<ts_DataAuff>("note", (a, s) => a == null ? string.Empty : a.Bemerkung),
        }.ToDictionary(f => f.Name, StringComparer.OrdinalIgnoreCase);

        /// <summary>One activity; null gives one record whose fields are empty.</summary>
        public ActivityConverter(ts_DataAuff activity) : base(new List<ts_DataAuff> { activity })
        {
        }

        public ActivityConverter(IList<ts_DataAuff> activities) : base(activities)
        {
        }

        public override string FieldNamePrefix { get { return "activity."; } }

        public override Dictionary<string, IConverterField> Fields { get { return s_fields; } }
    }

    /// <summary>The fields of departments of the duty roster ("department."): name and short name.</summary>
    public class DepartmentConverter : ConverterBase<ts_DataDienstplanArten>
    {
        private static readonly Dictionary<string, IConverterField> s_fields = new IConverterField[]
        {
            new DynamicConverterField<ts_DataDienstplanArten>("name", (d, s) => d.Name),
            new DynamicConverterField<ts_DataDienstplanArten>("shortname", (d, s) => d.ShortName),
        }.ToDictionary(f => f.Name, StringComparer.OrdinalIgnoreCase);

        public DepartmentConverter(ts_DataDienstplanArten department) : base(department)
        {
        }

        /// <summary>
        /// ToList enumerates the sequence once, here. A lazy query therefore runs at construction,
        /// and later changes to its source do not reach the converter; a null argument stays null.
        /// </summary>
        public DepartmentConverter(IEnumerable<ts_DataDienstplanArten> departments) : base(departments == null ? null : departments.ToList())
        {
        }

        public override string FieldNamePrefix { get { return "department."; } }

        public override Dictionary<string, IConverterField> Fields { get { return s_fields; } }
    }

    /// <summary>
    /// The application of a department for overtime ("application."): the department, the period and
    /// the table "contracts" with person, personnel number and the overtime in hours.
    /// </summary>
    public class DepartmentApplicationConverter : ConverterBase<DapartmentApplication>
    {
        /// <summary>
        /// The period field prints Zeitraum's own ToString, while start and end go through
        /// ConverterFormat.Date. So start and end honour the field's Pattern and period does not.
        /// Only a null Department is turned into empty text.
        /// </summary>
        private static readonly Dictionary<string, IConverterField> s_fields = new IConverterField[]
        {
            new DynamicConverterField<DapartmentApplication>("department", (a, s) => a.Department == null ? string.Empty : a.Department.Name),
            new DynamicConverterField<DapartmentApplication>("period", (a, s) => a.Period.ToString()),
            new DynamicConverterField<DapartmentApplication>("start", (a, s) => ConverterFormat.Date(a.Period.Start, s)),
            new DynamicConverterField<DapartmentApplication>("end", (a, s) => ConverterFormat.Date(a.Period.End, s)),
        }.ToDictionary(f => f.Name, StringComparer.OrdinalIgnoreCase);

        public DepartmentApplicationConverter(DapartmentApplication application) : base(application)
        {
        }

        public override string FieldNamePrefix { get { return "application."; } }

        public override Dictionary<string, IConverterField> Fields { get { return s_fields; } }

        /// <summary>
        /// This returns factories, not converters. The lambda reads CurrentItem when it is invoked,
        /// so the table follows whichever application is current at that moment. A null
        /// ContractsWithValue becomes an empty list, which gives a table without rows instead of a
        /// null.
        /// </summary>
        public override IDictionary<string, Func<IConverter>> GetChildConverter()
        {
            return new Dictionary<string, Func<IConverter>>
            {
                { "contracts", () => new ContractValueConverter(CurrentItem.ContractsWithValue ?? new List<Tuple<ts_DataPersContract, int>>()) }
            };
        }

        /// <summary>The rows of the table "contracts": a contract and its value in minutes.</summary>
        private class ContractValueConverter : ConverterBase<Tuple<ts_DataPersContract, int>>
        {
            /// <summary>
            /// Item1 is the contract and Item2 its value in minutes. Hours divides by 60.0 so the
            /// result keeps its fraction: 90 minutes gives 1.5, printed as 1.50 with the default
            /// pattern and the current culture's decimal separator. Integer division would give 1.
            /// </summary>
            private static readonly Dictionary<string, IConverterField> s_rowFields = new IConverterField[]
            {
                new DynamicConverterField<Tuple<ts_DataPersContract, int>>("person", (c, s) => c.Item1.Person == null ? string.Empty : c.Item1.Person.Fullname),
                new DynamicConverterField<Tuple<ts_DataPersContract, int>>("personnelno", (c, s) => c.Item1.Person == null ? string.Empty : c.Item1.Person.PersonnelNo),
                new DynamicConverterField<Tuple<ts_DataPersContract, int>>("minutes", (c, s) => c.Item2.ToString(CultureInfo.CurrentCulture)),
                new DynamicConverterField<Tuple<ts_DataPersContract, int>>("hours", (c, s) => (c.Item2 / 60.0).ToString(string.IsNullOrEmpty(s.Pattern) ? "0.00" : s.Pattern, CultureInfo.CurrentCulture)),
            }.ToDictionary(f => f.Name, StringComparer.OrdinalIgnoreCase);

            public ContractValueConverter(IList<Tuple<ts_DataPersContract, int>> rows) : base(rows)
            {
            }

            public override string FieldNamePrefix { get { return "contracts."; } }

            public override Dictionary<string, IConverterField> Fields { get { return s_rowFields; } }
        }
    }
}

namespace Jalbeno.Core.DataModel
{
    using Jalbeno.DataClasses.Perso;
    using Jalbeno.DataClasses.Personal;
    using Jalbeno.Framework.Tools;

    public partial class DapartmentApplication
    {
        /// <summary>The contracts with their value (overtime in minutes).</summary>
        public List<Tuple<ts_DataPersContract, int>> ContractsWithValue { get; set; }

        /// <summary>
        /// The application's department field reads this property; a null here prints as empty
        /// text.
        /// </summary>
        public ts_DataDienstplanArten Department { get; set; }

        public Zeitraum Period { get; set; }
    }
}
