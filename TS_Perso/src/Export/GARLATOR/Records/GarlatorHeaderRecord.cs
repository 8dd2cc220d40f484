/*
 * Builds the header record ("A") of a GARLATOR export file as a fixed list of named fields, taking
 * cash day and file number from HeaderData and the department and administration keys from
 * Constants.
 */
using System;
using System.Collections.Generic;
using Jalbeno.Perso.Export.GARLATOR.Fields;

namespace Jalbeno.Perso.Export.GARLATOR.Records
{
    public class GarlatorHeaderRecord : ExportRecordBase
    {
        readonly List<IExportField> m_fields;

        public GarlatorHeaderRecord(HeaderData infoData)
        {
            // Dates use ddMMyyyy, so 5 March 2024 gives 05032024; ZZDAT is the current date at the
            // moment the record is constructed.
            m_fields = new List<IExportField>
            {
                new ConstantField("ZZART", "A"),
                new ConstantField("ZZDIE", Constants.DepartmentKeyGarlator),
                new ConstantField("ZZBFD", Constants.DepartmentKeyBfd),
                new ConstantField("ZZVER", "0"),
                new ConstantField("ZZZT", infoData.CashDay.ToString("ddMMyyyy")),
                new FixedLengthNumberField("ZZLFD", infoData.FileNumber, 4),
                new ConstantField("ZZDAT", DateTime.Now.ToString("ddMMyyyy")),
                new ConstantField("ZZZNR", Constants.AdministrationNumberGarlator),
                new FixedLengthField("ZZVER", new string(' ', 5), 5)
            };
        }

        public override System.Collections.Generic.IList<IExportField> Fields
        {
            get
            {
                // Callers get a read-only wrapper, so fields can't be added to or removed from the
                // header from outside.
                return m_fields.AsReadOnly();
            }
        }
    }
}
