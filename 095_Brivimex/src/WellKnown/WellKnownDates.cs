using NodaTime;

namespace Brivimex.WellKnown
{
  /// <summary>Well-known dates static class aggregator.</summary>
  public static class WellKnownDates
  {
    /// <summary>Initialization date for the system.</summary>
    public static readonly LocalDateTime SystemInitDate
      = new LocalDateTime(2021, 01, 01, 0, 0);
  }
}
