/*
 * Import field FAX_PRIVATE: writes the value to the person's communication entry whose type has
 * primary key 3 in the cached KommunikationsTyp data.
 */
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Personal;

namespace Jalbeno.Kontakt.Import.CommunicationFields
{
    internal class PrivateFaxImportField : CommunicationDataImportFieldBase
    {
        public override string ImportFieldId
        {
            get
            {
                return "FAX_PRIVATE";
            }
        }

        protected override ts_DataKomTyp GetCommunicationType()
        {
            return ts_evt.BasicCache.GetDataByPK<ts_DataKomTyp>(ts_BasicData.KommunikationsTyp, 3);
        }
    }
}
