namespace Jalbeno.DataClasses.Dispo
{
    public partial class ts_DataAuffTyp
    {
        /// <summary>Whether the type's activities are steps of count-downs (planned with them only).</summary>
        public bool IsCountDownTyp { get; private set; }

    }
}
