namespace Jalbeno.DataClasses.Perso
{
    /// <summary>Settings of a hardship bonus account: with Number, each bonus counts 1 instead of its amount.</summary>
    public class HandicapBonusSettings
    {
        public bool Number { get; set; }
    }
}
