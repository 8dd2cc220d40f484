/*
 * Builds the closing verify record ("Z") of a GARLATOR file from the totals in VerifyData: entry
 * count, sum of personnel numbers and, for each info type, its key and number of entries.
 */
using System.Collections.Generic;
using Jalbeno.Perso.Export.GARLATOR.Fields;

namespace Jalbeno.Perso.Export.GARLATOR.Records
{
    public class GarlatorVerifyRecord : ExportRecordBase
    {
        private List<IExportField> m_fields;
	
        public GarlatorVerifyRecord(VerifyData verifyData)
        {
            // Field widths are: entry count 8, blank filler 2, personnel-number sum 16 and number
            // of info types 2.
            m_fields = new List<IExportField>()
            {
                new ConstantField("ZZART", "Z"),
                new FixedLengthNumberField("ZZGES", verifyData.NumberOfDataEntries, 8),
                new FixedLengthField("ZZNIX", "", 2), 
                new FixedLengthNumberField("ZZSU1", verifyData.SumOfAllPersonalNumbers, 16),
                new FixedLengthNumberField("ZZSU2", verifyData.InfoTypeInformation.Count, 2),
            };
            // One ZZFNR/ZZFSU pair per info type follows the fixed part, so two info types give 5
            // + 4 = 9 fields.
            foreach (var infoTypeInfo in verifyData.InfoTypeInformation)
            {
                m_fields.Add(new FixedLengthNumberField("ZZFNR", infoTypeInfo.Key, 6));
                m_fields.Add(new FixedLengthNumberField("ZZFSU", infoTypeInfo.Value, 6));
            }
        }

        public override IList<IExportField> Fields
        {
            get { return m_fields; }
        }
    }
}
