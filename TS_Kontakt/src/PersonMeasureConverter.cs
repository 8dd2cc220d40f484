/*
 * Converts one person record into merge-field values by routing dotted names to three helper
 * converters: person.* to a ContactConverter, measures.* to the body measure matrix converter and
 * header.* to the matrix header converter. Each OnMoveNext rebuilds all three for the current
 * person and advances each to its first item, so the helpers follow the record the base class is
 * on. GetValue therefore works only after MoveNext, because the helper fields start out null.
 */
namespace Jalbeno.Kontakt
{
    using DataClasses.Personal;

    using Jalbeno.Core.FieldConverter;
    using Jalbeno.DataClasses;
    using Jalbeno.Framework;

    using System;

    /// <summary>
    /// Implementation des IConverter-Interface ohne Stored-Procedure.
    /// Für Kontakt-Daten
    /// Die Daten für den PersonDataConverter wurden hier aud ts_DataPersonal erweitert.
    /// </summary>
    internal class PersonMeasureConverter : ConverterBase<ts_DataPersonal>
    {
        #region Fields
        private ContactConverter m_contactConverter;
        private MeasureMatrixConverter m_measureMatrixConverter;
        private MeasureMatrixHeaderConverter m_measureMatrixHeaderConverter;
        #endregion Fields

        #region Constructors

        public PersonMeasureConverter(ts_DataPersonal person)
            : base(person)
        {
        }

        #endregion Constructors

        #region Properties

        public override string FieldNamePrefix
        {
            get
            {
                return string.Empty;
            }
        }

        public override System.Collections.Generic.Dictionary<string, Framework.Converter.Interfaces.IConverterField> Fields
        {
            get
            {
                // Returns null rather than a field table, and all names are resolved in
                // InternalGetValue.
                return null;
            }
        }

        #endregion Properties

        #region Methods
        protected override bool InternalGetValue(ts_DataPersonal data, string fieldName, out string fieldValue,
            string pattern, object parameters)
        {

            // Only the first dot counts, so 'measures.value0' gives the prefix 'measures'. A name
            // with no dot, or one that starts with a dot, goes to the base lookup.
            int point = fieldName.IndexOf(".");

            if (point > 0)
            {
                string prefix = fieldName.Substring(0, point);

                switch (prefix)
                {
                    case "person":
                        // The full name, prefix included, is passed on to the contact converter.
                        return m_contactConverter.GetValue(fieldName, out fieldValue, pattern, parameters);
                    case "measures":
                        // Removes "measures." before the call, because the matrix converter's
                        // lookups expect "value0" or "note0".
                        return m_measureMatrixConverter.GetValue(
                            fieldName.Replace("measures.", string.Empty), out fieldValue, pattern, parameters);
                    case "header":
                        // Replace removes every occurrence of 'header.', not only the leading one,
                        // leaving for example 'date0' for the header converter.
                        return m_measureMatrixHeaderConverter.GetValue(
                            fieldName.Replace("header.", string.Empty), out fieldValue, pattern, parameters);
                }
            }

            return base.InternalGetValue(data, fieldName, out fieldValue, pattern, parameters);
        }

        protected override void OnMoveNext(ts_DataPersonal data)
        {
            // Builds the measure matrix from the person first, and the header converter reuses the
            // same plan, so both see the same column order.
            InitializeMeasureMatrixConverter(data);
            InitializePersonConverter(data);
            base.OnMoveNext(data);
        }

        private void InitializePersonConverter(ts_DataPersonal data)
        {
            m_contactConverter = new ContactConverter(data);
            m_contactConverter.MoveNext();
        }

        private void InitializeMeasureMatrixConverter(ts_DataPersonal data)
        {
            var matrixPersonalMeasure = new Jalbeno.Kontakt.BodyMeasurementManager(data);
            m_measureMatrixConverter = new MeasureMatrixConverter(matrixPersonalMeasure.MeasureMatrix);
            // Positions the matrix converter on its first row, so measures.* fields read that row.
            m_measureMatrixConverter.MoveNext();

            InitializeMeasureMatrixHeaderConverter(matrixPersonalMeasure.MeasureMatrix);
        }

        private void InitializeMeasureMatrixHeaderConverter(
            Jalbeno.Framework.Matrix.Matrixplan<ts_DataBodyMeasure, ts_DataBodyMeasurement, ts_DataBodyMeasurementData> matrixPlan)
        {
            m_measureMatrixHeaderConverter = new MeasureMatrixHeaderConverter(matrixPlan);
            m_measureMatrixHeaderConverter.MoveNext();
        }
        #endregion Methods
    }
}
