using Jalbeno.DataClasses.Personal;

namespace Jalbeno.DataClasses.Dispo
{
    /// <summary>Selects repertoire entries for ts_DataBesRepertoire_C: of a production and of a person (what is not set does not narrow).</summary>
    public class RepertoireFilter
    {
        public ts_DataStueck Production { get; set; }

        public ts_DataPersonal Person { get; set; }
    }
}
