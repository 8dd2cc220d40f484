namespace Jalbeno.DataClasses.Perso
{
    public partial class ts_DataZyklen
    {
        /// <summary>The name of the cycle as the lists show it.</summary>
        public string ZyklusBez
        {
            get { return Name; }
        }
    }
}
