namespace Jalbeno.Framework.Tools.FeierTage
{
    /// <summary>How a holiday is treated: like a working day, a Saturday or a Sunday.</summary>
    public enum ts_FeiertagArt
    {
        AmWerktag = 0,
        AmSamstag = 1,
        AmSonntag = 2
    }
}
