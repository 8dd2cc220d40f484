namespace Jalbeno.Dispo.Cast
{
    /// <summary>What a cast fee item pays.</summary>
    public enum ItemTypes
    {
        /// <summary>The fee for the cast.</summary>
        Cast = 0,
        /// <summary>The fee's bonus per cast (BonusFee).</summary>
        BonusFee = 1
    }
}
