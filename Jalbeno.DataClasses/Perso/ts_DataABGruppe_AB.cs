namespace Jalbeno.DataClasses.Perso
{
    /// <summary>A work area with the work group it belongs to.</summary>
    public class ts_DataABGruppe_AB
    {
        public ts_DataABGruppe_AB(ts_DataArbeitsbereich workArea, ts_DataABGruppe workAreaGroup)
        {
            AB = workArea;
            WorkAreaGroup = workAreaGroup;
        }

        public ts_DataArbeitsbereich AB { get; private set; }

        public ts_DataABGruppe WorkAreaGroup { get; private set; }
    }
}
