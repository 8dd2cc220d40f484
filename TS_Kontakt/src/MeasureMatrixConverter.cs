/*
 * Supplies merge-field values for one body measure row of a measurement matrix, in which the
 * columns are successive measurements and the cells hold measured data. The base class walks the
 * list of rows, and InternalGetValue answers names of the form valueN and noteN by counting N back
 * from the last column, so 0 means the last column. The static field table maps only name to the
 * row key's name. Cell lookup goes through GetMeasurementData, which turns the text index into a
 * column via TryGetColIndex.
 */
using System.Collections.Generic;
using System.Data.SqlTypes;
using System.Linq;
using Jalbeno.Core.FieldConverter;
using Jalbeno.Core.FieldConverter.ConverterFields;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Global;
using Jalbeno.Framework;
using Jalbeno.Framework.Matrix;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework.Converter.Interfaces;

namespace Jalbeno.Kontakt
{
    /// <summary>
    /// Klasse für Körpermaß-Felder
    /// Fließtexttermschlüssel: measure.&lt;FIELD&gt; für einzelewerte
    /// measures.&lt;FIELD&gt; Wert wie in den Matrix an der Stelle
    /// measures.value0... letzter gemessener Wert
    /// measures.value1 ... vorletzer gemessener Wert ...
    /// measures.note0... letze Bemerkung
    /// measures.note1 ... vorletze Bemerkung
    /// </summary>
    public class MeasureMatrixConverter : ConverterBase<MatrixplanRow<ts_DataBodyMeasure, ts_DataBodyMeasurement, ts_DataBodyMeasurementData>>
    {
        #region Fields
        /// <summary>
        /// Built once and shared by all instances, with field names as keys, so a duplicate name
        /// would make ToDictionary throw during type initialisation.
        /// </summary>
        private static readonly Dictionary<string, IConverterField> m_fields =
            new List<IConverterField>
            {
                new DynamicConverterField<MatrixplanRow<ts_DataBodyMeasure, ts_DataBodyMeasurement, ts_DataBodyMeasurementData>>(
                    "name",
                    (data, setting) => data.RowKey.Name),

            }.ToDictionary(field => field.Name);
        #endregion

        /// <summary>
        /// Copies the plan's row sequence into a list for the base class to iterate.
        /// </summary>
        public MeasureMatrixConverter(Matrixplan<ts_DataBodyMeasure, ts_DataBodyMeasurement, ts_DataBodyMeasurementData> matrixPlan)
            : base(matrixPlan.Rows.ToList())
        {
        }

        #region Properties

        public override string FieldNamePrefix
        {
            get
            {
                return string.Empty;
            }
        }

        public override Dictionary<string, IConverterField> Fields
        {
            get
            {
                return m_fields;
            }
        }
        #endregion Properties

        #region Methods
        protected override bool InternalGetValue(MatrixplanRow<ts_DataBodyMeasure, ts_DataBodyMeasurement, ts_DataBodyMeasurementData> data,
            string fieldName, out string fieldValue, string pattern, object parameters)
        {
            fieldValue = string.Empty;

            // Needs at least one character after the prefix, and the prefix test ignores case, so
            // 'Value2' and 'value2' are treated the same.
            if (fieldName.StartsWith("value", System.StringComparison.InvariantCultureIgnoreCase)
                && fieldName.Length > 5)
            {
                string indexText = fieldName.Substring(5);
                ts_DataBodyMeasurementData measureData = GetMeasurementData(data, indexText);
                if (measureData != null)
                {
                    fieldValue = measureData.MeasuredValue;
                }

                // Returns true even when the index is out of range, so a missing measurement
                // yields an empty value rather than an unknown field.
                return true;
            }

            if (fieldName.StartsWith("note", System.StringComparison.InvariantCultureIgnoreCase)
                && fieldName.Length > 4)
            {
                string indexText = fieldName.Substring(4);
                ts_DataBodyMeasurementData measureData = GetMeasurementData(data, indexText);
                if (measureData != null)
                {
                    fieldValue = measureData.Note;
                }

                return true;
            }

            // Any other name also returns true with an empty value, and the base implementation is
            // not consulted.
            return true;
        }

        private ts_DataBodyMeasurementData GetMeasurementData(
            MatrixplanRow<ts_DataBodyMeasure, ts_DataBodyMeasurement, ts_DataBodyMeasurementData> data, string index)
        {
            int columnIndex;
            if (!TryGetColIndex(data, index, out columnIndex))
            {
                return null;
            }

            return data.GetDataByIndex(columnIndex);
        }

        /// <summary>
        /// Example with 3 columns: index '0' gives 3-1-0 = 2, the last column; '2' gives 0; '3'
        /// gives -1 and fails the range check, and '-1' gives 3, which also fails.
        /// </summary>
        private bool TryGetColIndex(
            MatrixplanRow<ts_DataBodyMeasure, ts_DataBodyMeasurement, ts_DataBodyMeasurementData> row,
            string index, out int columnIndex)
        {
            
            // parse rückwährts <0>=Neuster Wert <1>=Vorletzter Wert <2>= Ältester Wert etc.
            if (int.TryParse(index, out columnIndex))
            {
                // Wert von Hinten bis Anfang durchgehen
                columnIndex = row.NumColumns - 1 - columnIndex;
            }

            if (columnIndex >= 0 && columnIndex < row.NumColumns)
            {
                return true;
            }

            return false;
        }
        #endregion Methods
    }
}
