/*
 * Provides invariant-culture text patterns for LocalTime, LocalDateTime and LocalDate that write
 * the shortest form still keeping every non-zero part. The time and date-time patterns are
 * composite and are built lazily on first use; with PublicationOnly, threads that race may each
 * build one, but only a single instance is published.
 */
using NodaTime.Text;
using System;

namespace NodaTime
{
  public static class Patterns
  {
    /// <summary>
    /// When formatting, NodaTime uses the last pattern whose predicate holds: 14:30 formats as
    /// "14:30", 14:30:05 as "14:30:05" and 14:30:05.250 as "14:30:05.25", because FFF drops
    /// trailing zeros. Parsing tries the patterns in the listed order.
    /// </summary>
    private static readonly System.Lazy<IPattern<LocalTime>> _localTimePattern = new System.Lazy<IPattern<NodaTime.LocalTime>>(() => 
                                                    new CompositePatternBuilder<LocalTime>
                                                    {
                                                      { NodaTime.Text.LocalTimePattern.CreateWithInvariantCulture("HH:mm:ss.FFF"), _ => true },
                                                      { NodaTime.Text.LocalTimePattern.CreateWithInvariantCulture("HH:mm:ss"), value => value.Millisecond == 0 },
                                                      { NodaTime.Text.LocalTimePattern.CreateWithInvariantCulture("HH:mm"), value => value.Second == 0 && value.Millisecond == 0 }
                                                    }
                                                    .Build(), System.Threading.LazyThreadSafetyMode.PublicationOnly);

    /// <summary>
    /// By the same rule, a value at midnight is written as its date alone, and a value with seconds
    /// but no milliseconds uses the seconds pattern.
    /// </summary>
    private static readonly System.Lazy<IPattern<LocalDateTime>> _localDateTimePattern = new System.Lazy<IPattern<NodaTime.LocalDateTime>>(() => 
                                                            new CompositePatternBuilder<NodaTime.LocalDateTime>
                                                            {
                                                              { NodaTime.Text.LocalDateTimePattern.CreateWithInvariantCulture("yyyy-MM-ddTHH:mm:ss.FFF"), value => value.Millisecond != 0 },
                                                              { NodaTime.Text.LocalDateTimePattern.CreateWithInvariantCulture("yyyy-MM-ddTHH:mm:ss"), value => value.Millisecond == 0 },
                                                              { NodaTime.Text.LocalDateTimePattern.CreateWithInvariantCulture("yyyy-MM-ddTHH:mm"), value => value.Second == 0 && value.Millisecond == 0 },
                                                              { NodaTime.Text.LocalDateTimePattern.CreateWithInvariantCulture("yyyy-MM-dd"), value => value.Hour == 0 && value.Minute == 0 && value.Second == 0 && value.Millisecond == 0 }
                                                            }
                                                            .Build(), System.Threading.LazyThreadSafetyMode.PublicationOnly);

    public static IPattern<LocalTime> LocalTimePattern => _localTimePattern.Value;
    public static IPattern<LocalDateTime> LocalDateTimePattern => _localDateTimePattern.Value;

    public static IPattern<LocalDate> LocalDatePattern { get; } = NodaTime.Text.LocalDatePattern.CreateWithInvariantCulture("yyyy-MM-dd");
  }
}
