namespace Jalbeno.DataClasses
{
    /// <summary>
    /// The program module a group (ts_DataGroup) belongs to. The parts name the activity planning module
    /// Dispo, Activity, Production or Ert.
    /// </summary>
    public enum ts_Module
    {
        /// <summary>No module (an unset or invalid module).</summary>
        Null = 0,
        None = Null,
        mInvalid = Null,
        Dispo = 1,
        tsDispo = Dispo,
        Activity = Dispo,
        Production = Dispo,
        Disposition = Dispo,
        Ert = Dispo,
        Export = 2,
        Plan = 3,
        tsPlan = Plan,

        // The modules of the contacts and contracts (part 023), under the names the part gives them.
        Perso = 4,
        /// <summary>The staff of the theatre (part 005's actors).</summary>
        WidMitarbeiter = Perso,
        Personal = Perso,
        TS_PERSO = Perso,
        ChoirAddress = Perso,
        Anstellung = Perso,
        Choir = 8,
        Chorus = Choir,
        TS_CHORMGMT = Choir,
        Orchestra = 16,
        TS_ORCHMGMT = Orchestra,
        kp = Orchestra,
        Ballet = 32,
        TS_BALLET = Ballet,
        TS_DSPL = Dispo,
        mDispo = Dispo,
        mPlanen = Plan,
        Kontakt = 64,
        Biblio = 128,

        /// <summary>The views of a person's calendar: relations (casts) and the list of absences.</summary>
        Beziehung = 256,
        DisplKon_Absence_List = 512,

        /// <summary>Licensed program modules.</summary>
        mAnpassung = 1024,
        mLeistungsmodul = 2048,
        mRunning = 4096,

        /// <summary>Staff deployed by the duty roster.</summary>
        Einsatzplan = 8192,

        /// <summary>The organisation (mailing lists and master data of all modules).</summary>
        Org = 16384,

        /// <summary>Contracts (the roles a contract may cover).</summary>
        mContract = 32768
    }
}
