namespace Jalbeno.Framework.Enums
{
    /// <summary>The keys of music, offered as tonalities of works.</summary>
    public enum MusicKeys
    {
        CMajor, CMinor, CSharpMajor, CSharpMinor, DFlatMajor, DMajor, DMinor, DSharpMinor, EFlatMajor, EFlatMinor,
        EMajor, EMinor, FMajor, FMinor, FSharpMajor, FSharpMinor, GFlatMajor, GMajor, GMinor, GSharpMinor,
        AFlatMajor, AFlatMinor, AMajor, AMinor, BFlatMajor, BFlatMinor, BMajor, BMinor
    }
}
