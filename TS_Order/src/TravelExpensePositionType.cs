using System.ComponentModel;
using Jalbeno.Framework;
using Jalbeno.Framework.Annotations;

namespace Jalbeno.Order
{
  /// <summary>
  /// Numbering starts at 1, so the default value 0 matches no named member. Members marked
  /// UsedImplicitly are referenced only indirectly.
  /// </summary>
  [TypeConverter(typeof(LocalizedEnumConverter))]
  public enum TravelExpensePositionType
  {
    /// <summary>
    /// Hinreise
    /// </summary>
    OutwardTravel = 1,

    /// <summary>
    /// Rückreise
    /// </summary>
    ReturnTravel = 2,

    /// <summary>
    /// Übernachtungskosten (Hotel)
    /// </summary>
    [UsedImplicitly]
    Hotel = 3,

    /// <summary>
    /// Gesamtreisekosten (Hin- und Rückfahrt)
    /// </summary>
    [UsedImplicitly]
    TwoWayTravel = 4,
  }
}
