/*
 * Supplies merge-field values for the column headers of a measurement matrix, that is, the
 * measurements themselves, under the field prefix header. Names dateN and noteN select a
 * measurement by counting N back from the end of the column list and return its short date or its
 * note. Other names go to the base class. The whole column list is the converter's data item, so
 * each lookup indexes into that list.
 */
namespace Jalbeno.Kontakt
{
    using DataClasses.Personal;

    using Jalbeno.Core.DataModel;
    using Jalbeno.Core.FieldConverter;
    using Jalbeno.DataClasses;
    using Jalbeno.Framework;
    using Jalbeno.Framework.Matrix;
    using Jalbeno.Framework.Converter.Interfaces;
    using Framework.Extensions;

    using System.Collections.Generic;
    using System.Linq;

    public class MeasureMatrixHeaderConverter : ConverterBase<IList<ts_DataBodyMeasurement>>
    {
        public MeasureMatrixHeaderConverter(Matrixplan<ts_DataBodyMeasure, ts_DataBodyMeasurement, ts_DataBodyMeasurementData> matrixPlan)
            : base(matrixPlan.ColumnKeys.ToList())
        {
        }

        #region Properties

        public override string FieldNamePrefix
        {
            get
            {
                return "header.";
            }
        }

        /// <summary>
        /// Creates a new empty dictionary on every read, so no named fields are declared and all
        /// names go through InternalGetValue.
        /// </summary>
        public override Dictionary<string, IConverterField> Fields
        {
            get
            {
                return new Dictionary<string, IConverterField>();
            }
        }

        #endregion Properties

        #region ConverterBase<IList<ts_DataBodyMeasurement>> Member

        protected override bool InternalGetValue(IList<ts_DataBodyMeasurement> data,
            string fieldName, out string fieldValue, string pattern, object parameters)
        {
            if (fieldName.StartsWith("date", System.StringComparison.InvariantCultureIgnoreCase)
                && fieldName.Length > 4)
            {
                string indexText = fieldName.Substring(4);
                ts_DataBodyMeasurement measurement = GetMeasurement(data, indexText);
                if (measurement == null)
                {
                    fieldValue = string.Empty;
                }
                else
                {
                    // ToShortDateString uses the current culture's short date pattern, so the text
                    // differs between locales.
                    fieldValue = measurement.MeasuredAt.ToShortDateString();
                }
                return true;
            }

            if (fieldName.StartsWith("note", System.StringComparison.InvariantCultureIgnoreCase)
                && fieldName.Length > 4)
            {
                string indexText = fieldName.Substring(4);
                ts_DataBodyMeasurement measurement = GetMeasurement(data, indexText);
                if (measurement == null)
                {
                    fieldValue = string.Empty;
                }
                else
                {
                    fieldValue = measurement.Note;
                }

                return true;
            }

            // Names that are not dateN or noteN, including a bare 'date' or 'note', fall through
            // to the base lookup.
            return base.InternalGetValue(data, fieldName, out fieldValue, pattern, parameters);
        }

        #endregion

        #region Private Methods

        private ts_DataBodyMeasurement GetMeasurement(IList<ts_DataBodyMeasurement> data, string index)
        {
            int columnIndex;
            if (!TryGetColIndex(data, index, out columnIndex))
            {
                return null;
            }

            return data[columnIndex];
        }

        /// <summary>
        /// Uses the same reverse mapping as the matrix converter: with 4 measurements, '1' gives
        /// 4-1-1 = 2, the second-to-last entry, and an index of 4 or more yields a negative
        /// position and fails.
        /// </summary>
        private bool TryGetColIndex(IList<ts_DataBodyMeasurement> data, string index, out int columnIndex)
        {
            // parse rückwährts <0>=Neuster Wert <1>=Vorletzter Wert <2>= Ältester Wert etc.
            if (int.TryParse(index, out columnIndex))
            {
                // Wert von Hinten bis Anfang durchgehen
                columnIndex = data.Count - 1 - columnIndex;
            }

            if (columnIndex >= 0 && columnIndex < data.Count)
            {
                return true;
            }

            return false;
        }

        #endregion
    }
}
