namespace Jalbeno.Contract.DocumentBuilder
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Jalbeno.Core.FieldConverter;
    using Jalbeno.Core.FieldConverter.Converter;
    using Jalbeno.DataClasses.Personal;
    using Jalbeno.Framework.Converter.Interfaces;
    using Jalbeno.Framework.Extensions;

    /// <summary>
    /// Provides access to <see cref="ContractPeriod"/> and its converted members.
    /// </summary>
    internal class ContractPeriodConverter : ConverterBase<ContractPeriod>
    {
        /// <summary>
        /// Each date prefix followed by a dot routes its fields to a contract date converter, so
        /// "firstrehearsaldate.x" reads field x of the first rehearsal date.
        /// </summary>
        static ContractPeriodConverter()
        {
            SubConverterLookup.Add(string.Concat(FirstRehearsalPrefix, '.'), GetFirstRehearsalContractDateConverter);
            SubConverterLookup.Add(string.Concat(FirstPerformancePrefix, '.'), GetFirstPerformanceContractDateConverter);
            SubConverterLookup.Add(string.Concat(LastPerformancePrefix, '.'), GetLastPerformanceContractDateConverter);

            // A converter built on null data is used only to list the field names each date prefix
            // exposes.
            IConverter converter = new ContractDateConverter((ts_DataPersContractDate)null);
            foreach (var fieldName in converter.GetFieldNamesAndDescriptions())
            {
                SubconverterFieldNames.Add(string.Concat(FirstRehearsalPrefix, '.', fieldName.Key), fieldName.Value);
                SubconverterFieldNames.Add(string.Concat(FirstPerformancePrefix, '.', fieldName.Key), fieldName.Value);
                SubconverterFieldNames.Add(string.Concat(LastPerformancePrefix, '.', fieldName.Key), fieldName.Value);
            }
        }

        public ContractPeriodConverter(IList<ContractPeriod> periods)
            : base(periods)
        {
        }

        /// <summary>
        /// Gets the <see cref="IConverter"/> for the first rehearsal date. If this is missing in the <paramref name="data"/> an <see cref="EmptyConverter"/> will be returned.
        /// </summary>
        /// <param name="data">The extended data.</param>
        /// <returns>An initialized <see cref="IConverter"/>.</returns>
        private static IConverter GetFirstRehearsalContractDateConverter(ContractPeriod data)
        {
            // With null data a date converter over null is returned; only a present period that
            // lacks the date yields an empty converter.
            ts_DataPersContractDate firstRehearsalDate = null;
            if (data != null)
            {
                firstRehearsalDate = data.FirstRehearsalDate;
                if (firstRehearsalDate == null)
                {
                    // A missing date produces empty text in the merged document instead of values
                    // from some other date.
                    return new EmptyConverter(string.Empty);
                }
            }

            return new ContractDateConverter(firstRehearsalDate);
        }

        /// <summary>
        /// Gets the <see cref="IConverter"/> for the first performance date. If this is missing in the <paramref name="data"/> an <see cref="EmptyConverter"/> will be returned.
        /// </summary>
        /// <param name="data">The extended data.</param>
        /// <returns>An initialized <see cref="IConverter"/>.</returns>
        private static IConverter GetFirstPerformanceContractDateConverter(ContractPeriod data)
        {
            ts_DataPersContractDate firstPerformanceDate = null;
            if (data != null)
            {
                firstPerformanceDate = data.FirstPerformanceDate;
                if (firstPerformanceDate == null)
                {
                    return new EmptyConverter(string.Empty);
                }
            }

            return new ContractDateConverter(firstPerformanceDate);
        }

        /// <summary>
        /// Gets the <see cref="IConverter"/> for the last performance date. If this is missing in the <paramref name="data"/> an <see cref="EmptyConverter"/> will be returned.
        /// </summary>
        /// <param name="data">The extended data.</param>
        /// <returns>An initialized <see cref="IConverter"/>.</returns>
        private static IConverter GetLastPerformanceContractDateConverter(ContractPeriod data)
        {
            ts_DataPersContractDate lastPerformanceDate = null;
            if (data != null)
            {
                lastPerformanceDate = data.LastPerformanceDate;
                if (lastPerformanceDate == null)
                {
                    return new EmptyConverter(string.Empty);
                }
            }

            return new ContractDateConverter(lastPerformanceDate);
        }

        /// <summary>
        /// Gets a constant value prefix for all fields.
        /// </summary>
        public override string FieldNamePrefix
        {
            get { return ContractPeriodConverter.Prefix; }
        }

        /// <summary>
        /// Gets a dictionary that contains all converter fields.
        /// </summary>
        public override Dictionary<string, IConverterField> Fields
        {
            get { return FieldsLookup; }
        }

        /// <summary>
        /// Gets a dictionary that contains all converter sub converters.
        /// </summary>
        public override Dictionary<string, Func<ContractPeriod, IConverter>> SubConverter
        {
            get { return SubConverterLookup; }
        }

        /// <summary>
        /// Gets all fieldNames and descriptions recursive.
        /// </summary>
        /// <returns>All fieldNames and descriptions recursive.</returns>
        [Obsolete("Use GetFieldNamesAndDescriptions instead")]
        public override string[] GetFieldNames()
        {
            return GetFieldNamesAndDescriptions().Keys.ToArray();
        }

        /// <summary>
        /// Gets all fieldNames and descriptions recursive.
        /// </summary>
        /// <returns>All fieldNames and descriptions recursive.</returns>
        public override IDictionary<string, string> GetFieldNamesAndDescriptions()
        {
            var data = new Dictionary<string, string>();
            // Field names from the lookups and the prefixed date fields are merged into one list;
            // AddRange is expected to keep the keys unique.
            data.AddRange(FieldsLookup.Values.Select(v => new KeyValuePair<string, string>(v.Name, v.Description)));
            data.AddRange(SubconverterFieldNames);

            return data;
        }

        #region fields

        /// <summary>
        /// All fields of this converter are reached under "period.", such as
        /// "period.firstperformancedate." followed by a date field.
        /// </summary>
        private const string Prefix = "period.";

        private const string FirstRehearsalPrefix = "firstrehearsaldate";

        private const string FirstPerformancePrefix = "firstperformancedate";

        private const string LastPerformancePrefix = "lastperformancedate";

        /// <summary>
        /// No plain fields are registered, so only the prefixed date fields are available.
        /// </summary>
        private static readonly Dictionary<string, IConverterField> FieldsLookup = new Dictionary<string, IConverterField>();

        private static readonly Dictionary<string, Func<ContractPeriod, IConverter>> SubConverterLookup = new Dictionary<string, Func<ContractPeriod, IConverter>>();

        private static readonly Dictionary<string, string> SubconverterFieldNames = new Dictionary<string, string>();
        #endregion
    }
}
