/*
 * Supplies a report field that outputs the summed allowance of one RapportMatrix column as text.
 * GetValue finds the column whose wage type number, or its Lohnart when there is no number, equals
 * the configured Item. It reads that column's sum, converts minute columns to hours and rounds to
 * two places. It then formats the number with the static function picked by the Format key, or as
 * N2. An empty string results when the Variant does not match the contract's report folder or no
 * column matches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Jalbeno.Core.FieldConverter.ConverterFieldSettings.Base;
using Jalbeno.Framework.Aspose;
using Jalbeno.Framework.Converter.Interfaces;

namespace Jalbeno.Perso.Rapport {
    public class RapportSumConverterField : IConverterField<RapportMatrix> {
        /// <summary>
        /// Keyed by the Format setting with the default case-sensitive comparer; each function gets
        /// the hours value and returns its text, and "hh" and "eu" both truncate to the integer
        /// part.
        /// </summary>
        private static Dictionary<string, System.Func<double, string>> m_floatFormatFunctions;
        private string m_name;
        private string m_description;

        public RapportSumConverterField(string name) : this(name, string.Empty) { }

        public RapportSumConverterField(string name, string description) {
            m_name = name;
            m_description = description;
        }

        static RapportSumConverterField() {
            m_floatFormatFunctions = new Dictionary<string, System.Func<double, string>>();
            m_floatFormatFunctions.Add("hh", GetIntegerPlaces());
            m_floatFormatFunctions.Add("mm", GetMinuts());
            m_floatFormatFunctions.Add("eu", GetIntegerPlaces());
            // Turns the fractional part into whole hundredths, e.g. 12.34 gives "34".
            m_floatFormatFunctions.Add("ct", GetDecimalPlaces());
            m_floatFormatFunctions.Add("x100", GetMultiplyHundred());

        }

        /// <summary>
        /// Turns the fractional hours into minutes rounded to two places, e.g. 7.75 gives "45".
        /// </summary>
        private static System.Func<double, string> GetMinuts() {
            return delegate(double paras) {
                return Math.Round((paras - (int)paras) * 60, 2).ToString();
            };
        }
        private static System.Func<double, string> GetDecimalPlaces() {
            return delegate(double paras) {
                return Math.Round((paras - (int)paras) * 100).ToString();
            };
        }
        private static System.Func<double, string> GetIntegerPlaces() {
            return delegate(double paras) {
                // The cast truncates toward zero, so 7.99 gives "7" and -1.5 gives "-1".
                return ((int)paras).ToString();
            };
        }
        private static System.Func<double, string> GetMultiplyHundred() {
            return delegate(double paras) {
                return (paras * 100).ToString();
            };
        }

        public string Name {
            get { return m_name; }
        }

        public System.Type SettingsType {
            get { return typeof(RapportSumConverterFieldSettings); }
        }

        public System.Type WordSettingsType {
            get { return null; }
        }

        public string Description {
            get { return m_description; }
        }

        public PreloadSection? DataToPreload {
            get { return null; }
        }

        public string GetValue(RapportMatrix data, IConverterFieldSetting parameter, IDictionary<string, object> settingsDictionary) {
            return AdditionSumsFunction(data, parameter);
        }

        private static string AdditionSumsFunction(RapportMatrix data, object parameters) {
            // GetValue always passes an IConverterFieldSetting, so the exception below is reached
            // only for a null parameter.
            var zpar = parameters as IConverterFieldSetting;
            if (zpar != null) {
                var paras = zpar.Settings as FieldConverterParameters;
                // A null Variant applies to every contract; otherwise it must equal the report
                // folder of the contract type.
                if (paras.Variant == null || paras.Variant == data.Contract.ContractType.PersoParameter.Rapport.Mappe) {
                    var columns = data.Spalten.ToList();
                    // Columns with a wage type number match on that number, others on Lohnart;
                    // with no match FirstOrDefault yields null and IndexOf gives -1.
                    var colIndex = columns.IndexOf(data.Spalten.FirstOrDefault(col => col.WageType != null && !string.IsNullOrEmpty(col.WageType.Number) ? col.WageType.Number == paras.Item : col.Lohnart == paras.Item));
                    if (colIndex >= 0) {
                        var col = data.Spalten[colIndex];
                        var ret = Convert.ToDouble(data.GetZulageFaktorWithDiffAccountSum(colIndex));
                        // Minute columns are converted to hours first, e.g. 450 becomes 7.5.
                        if (col.IsMinute) {
                            ret = ret / 60;
                        }
                        // Rounding to two places before formatting keeps the "ct" results close to
                        // whole numbers; "mm" on minute columns uses the unrounded hours.
                        var hours = ret;
                        ret = Math.Round(ret, 2);
                        System.Func<double, string> func;
                        if (paras.Format != null && m_floatFormatFunctions.TryGetValue(paras.Format, out func)) {
                            return func(col.IsMinute && paras.Format == "mm" ? hours : ret);
                        } else {
                            // Missing or unknown formats use N2 in the current culture, e.g.
                            // 1234.5 becomes "1,234.50" under en-US.
                            return ret.ToString("N2");
                        }
                    }
                }
                return "";
            } else
                throw new System.ArgumentException("parameters.Parameters nicht vom richtigen Typ");
        }
    }
}
