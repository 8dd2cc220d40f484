/*
 * Hands out merge-field converters for a person's table sections. Only the 'measures' table is
 * known, and it gets a MeasureMatrixConverter over the rows of the person's body measure matrix.
 */
namespace Jalbeno.Kontakt
{
    using DataClasses.Global;
    using DataClasses.Personal;

    using Jalbeno.Core.FieldConverter;
    using Jalbeno.Framework.Converter;
    using Jalbeno.Framework.Converter.Interfaces;

    public class PersonMeasureConverterFactory : ConverterFactoryBase
    {
        readonly ts_DataPersonal m_person;
       
        public PersonMeasureConverterFactory(ts_DataPersonal person)
        {
            m_person = person;
        }

        #region Methods

        public override IConverter GetMergeFieldConverter(string tableName)
        {
            IConverter result = null;
            var matrixPersonalMeasure = new Jalbeno.Kontakt.BodyMeasurementManager(m_person);
            // Any other table name, including null, returns null, but the measurement matrix is
            // still built first.
            switch (tableName)
            {
                case "measures":
                    result = new MeasureMatrixConverter(matrixPersonalMeasure.MeasureMatrix);
                    break;               
            }

            return result;
        }
        #endregion Methods
    }
}
