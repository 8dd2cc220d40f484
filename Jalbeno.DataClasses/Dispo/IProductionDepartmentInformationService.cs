namespace Jalbeno.DataClasses.Dispo
{
    /// <summary>What a department of the duty roster notes about a production (for all seasons or one season).</summary>
    public interface IProductionDepartmentInformation
    {
        ts_DataStueck Production { get; }

        Perso.ts_DataDienstplanArten Department { get; }

        /// <summary>The season of the notes; null for the notes of all seasons.</summary>
        ts_DataSpielzeit Season { get; }

        string Note { get; }

        string Note2 { get; }
    }

    /// <summary>The notes of departments on productions; registered by the disposition module.</summary>
    public interface IProductionDepartmentInformationService
    {
        /// <summary>The notes of the department on the production for all seasons; null when there are none.</summary>
        IProductionDepartmentInformation GetProductionDepartmentData(ts_DataStueck production, Perso.ts_DataDienstplanArten department);

        /// <summary>The notes of the department on the production in the season (null: for all seasons); null when there are none.</summary>
        IProductionDepartmentInformation GetProductionDepartmentData(ts_DataStueck production, Perso.ts_DataDienstplanArten department, ts_DataSpielzeit season);

        /// <summary>Writes the notes of the department on the production for the season (null: for all seasons).</summary>
        void SaveNotes(Perso.ts_DataDienstplanArten department, ts_DataStueck production, ts_DataSpielzeit season, string note, string note2);

        /// <summary>Whether the user may write the department's notes.</summary>
        bool HasWritePermission(Perso.ts_DataDienstplanArten department);
    }
}
