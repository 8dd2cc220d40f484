namespace Jalbeno.DataClasses.ProjektDaten
{
    /// <summary>The configuration of the installation (the pages of contracts name it; its values come with the parts that read them).</summary>
    public static class ts_Config
    {
    }
}
