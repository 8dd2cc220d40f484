namespace Jalbeno.Contract.Forms.Export
{
    public class ContractExportDefinitionData
    {
        public Jalbeno.Contract.Export.ContractExportDefinition ExportDefinition
        {
            get;
            set;
        }

        public object Settings
        {
            get;
            set;
        }
    }
}
