namespace Jalbeno.DataClasses.Dispo
{
    /// <summary>
    /// Whether a role (ts_DataBesetzungStd.StdVst) is played in the performance or belongs to the
    /// production team; the parts give the production team many names.
    /// </summary>
    public enum eInVst
    {
        /// <summary>A role played in the performance.</summary>
        Ja = 0,
        Vst = Ja,
        /// <summary>The production team (not in the performance).</summary>
        Nein = 1,
        NichtInVst = Nein,
        None = Nein,
        Prod = Nein,
        Production = Nein,
        Produktion = Nein,
        Produktionsstab = Nein,
        Produktionsteam = Nein,
        Main = Nein,
        Interne = Nein,
        Int = Nein,
        Auff = Nein,
        Available = Nein,
        /// <summary>Not stated.</summary>
        KeineInformation_1 = 2,
        /// <summary>The choir (part 023 tells its roles apart).</summary>
        Chorus = 3
    }
}
