/*
 * Export field that ignores the contract and, through its lambda, reads the local clock each time
 * the value is evaluated, so it yields a timestamp rather than contract data.
 */
using System;

using Jalbeno.Contract.Properties;
using Jalbeno.Core.Export;
using Jalbeno.DataClasses.Personal;

namespace Jalbeno.Contract.Export.ExportFields
{
    public class CurrentDateTimeField : DynamicExportField<ts_DataPersContract, DateTime>
    {
        public CurrentDateTimeField()
            : base(contract => DateTime.Now)
        {
        }

        public override string ExportFieldId
        {
            get { return "currentdatetime"; }
        }

        public override string DisplayName
        {
            get { return Resources.CurrentDateTimeField_DisplayName; }
        }
    }
}
