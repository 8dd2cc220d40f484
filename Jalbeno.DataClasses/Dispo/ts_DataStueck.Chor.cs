namespace Jalbeno.DataClasses.Dispo
{
    public partial class ts_DataStueck
    {
        /// <summary>Whether the production is made of parts (other productions).</summary>
        public bool IsMultiPart
        {
            get { return ProductionParts.Exists(p => p.ParentProductionId == SNr && p.ChildProductionId != SNr); }
        }
    }
}
