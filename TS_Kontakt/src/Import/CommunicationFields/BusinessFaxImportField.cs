/*
 * Import field FAX_BUSINESS: writes the value to the person's communication entry whose type has
 * primary key 6 in the cached KommunikationsTyp data.
 */
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Personal;

namespace Jalbeno.Kontakt.Import.CommunicationFields
{
    internal class BusinessFaxImportField : CommunicationDataImportFieldBase
    {
        public override string ImportFieldId
        {
            get
            {
                return "FAX_BUSINESS";
            }
        }

        protected override ts_DataKomTyp GetCommunicationType()
        {
            return ts_evt.BasicCache.GetDataByPK<ts_DataKomTyp>(ts_BasicData.KommunikationsTyp, 6);
        }
    }
}
