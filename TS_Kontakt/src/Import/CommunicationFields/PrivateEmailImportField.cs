/*
 * Import field EMAIL_PRIVATE: writes the value to the person's communication entry whose type has
 * primary key 4 in the cached KommunikationsTyp data.
 */
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Personal;

namespace Jalbeno.Kontakt.Import.CommunicationFields
{
    internal class PrivateEmailImportField : CommunicationDataImportFieldBase
    {
        public override string ImportFieldId
        {
            get
            {
                return "EMAIL_PRIVATE";
            }
        }

        protected override ts_DataKomTyp GetCommunicationType()
        {
            return ts_evt.BasicCache.GetDataByPK<ts_DataKomTyp>(ts_BasicData.KommunikationsTyp, 4);
        }
    }
}
