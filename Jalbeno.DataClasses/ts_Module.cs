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
        [System.ComponentModel.Description("Planning")]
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
        [System.ComponentModel.Description("Staff")]
        Perso = 4,
        /// <summary>The staff of the theatre (part 005's actors).</summary>
        WidMitarbeiter = Perso,
        Personal = Perso,
        TS_PERSO = Perso,
        ChoirAddress = Perso,
        Anstellung = Perso,
        [System.ComponentModel.Description("Chorus")]
        Choir = 8,
        Chorus = Choir,
        TS_CHORMGMT = Choir,
        [System.ComponentModel.Description("Orchestra")]
        Orchestra = 16,
        TS_ORCHMGMT = Orchestra,
        kp = Orchestra,
        [System.ComponentModel.Description("Ballet")]
        Ballet = 32,
        TS_BALLET = Ballet,
        TS_DSPL = Dispo,
        mDispo = Dispo,
        mPlanen = Plan,
        Kontakt = 64,
        Contact = Kontakt,
        Biblio = 128,

        /// <summary>The views of a person's calendar: relations (casts) and the list of absences.</summary>
        Beziehung = 256,
        DisplKon_Absence_List = 512,

        /// <summary>Licensed program modules.</summary>
        mAnpassung = 1024,
        mLeistungsmodul = 2048,
        mRunning = 4096,

        /// <summary>Staff deployed by the duty roster: the staff planning module (Dienstplan).</summary>
        Einsatzplan = Perso,

        /// <summary>The organisation (mailing lists and master data of all modules).</summary>
        Org = 16384,

        /// <summary>Contracts (the roles a contract may cover).</summary>
        mContract = 4194304,

        // The modules of the staff planning (parts 029 and 030), under the names the parts give them.
        Keine = Null,
        Undefiniert = Null,
        Dienstplan = Perso,
        PERSO = Perso,
        m_Perso = Perso,
        tsPerso = Perso,
        Staff = Perso,
        Appliance = Perso,
        Diensteinteilung = Perso,
        Module_FTS = Perso,
        Theater = Dispo,
        Voicepitch = Choir,
        // The modules of the chorus and ballet (part 006), under the names the part gives them.
        Chor = Choir,
        Chormodul = Choir,
        ChorView = Choir,
        ModuleEnsemble = Choir,
        Ballett = Ballet,
        ModulePerso = Perso,
        UnknownModule = Null,
        /// <summary>The time sheets (Rapport) of the chorus: the Rapport view over its departments.</summary>
        ChorPerso = Choir | Einsatzplan,
        /// <summary>The time sheets (Rapport) of the staff planning: a view of its own over the Perso departments.</summary>
        tsPersoRapport = Perso | Einsatzplan,
        Supervisor = 32768,
        mdlSupervisor_e = Supervisor,
        Kasse = 65536,
        EinsatzZeiterfassung = 131072,
        EinsatzZeiterfassungV15 = 262144,
        PersoFlex = 524288,
        PersoFlexNg = 1048576,
        PersoVoll = 2097152,

        // The modules of the orchestra (part 026), under the names the part gives them.
        TS_Dispo = Dispo,
        Orchester = Orchestra,
        ORCH = Orchestra,
        CHOR = Choir,
        /// <summary>The forecast calculations of the orchestra.</summary>
        Calculated = 8388608
    }
}
