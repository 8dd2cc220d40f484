/*
 * Import field EMAIL_BUSINESS: writes the value to the person's communication entry whose type has
 * primary key 7 in the cached KommunikationsTyp data.
 */
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Personal;

namespace Jalbeno.Kontakt.Import.CommunicationFields
{
    internal class BusinessEmailImportField : CommunicationDataImportFieldBase
    {
        public override string ImportFieldId
        {
            get
            {
                return "EMAIL_BUSINESS";
            }
        }

        protected override ts_DataKomTyp GetCommunicationType()
        {
            return ts_evt.BasicCache.GetDataByPK<ts_DataKomTyp>(ts_BasicData.KommunikationsTyp, 7);
        }
    }
}
