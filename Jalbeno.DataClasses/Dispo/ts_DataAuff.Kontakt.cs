namespace Jalbeno.DataClasses.Dispo
{
    public partial class ts_DataAuff
    {
        /// <summary>Whether the activity belongs to the master plan (it is no sub activity) and is not canceled.</summary>
        public bool IsInMasterAndNotCanceled
        {
            get { return ParentActivity == null && Status != ts_AuffStatus.Abgesagt; }
        }
    }
}
