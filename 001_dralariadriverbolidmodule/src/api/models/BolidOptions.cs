/*
 * Settings record that supplies defaults for batch sizes, polling intervals and send and receive
 * timeouts. Its properties are init-only, so callers can override them only when an instance is
 * created.
 */
namespace dralaria.driver.bolid.module.api.models;

public record BolidOptions
{
    public int EventsPerRequest { get; init; } = 20;

    public int UnitsPerProcess { get; init; } = 20;

    public int UnitsPerDownload { get; init; } = 20;

    public int UnitsPerRequest { get; init; } = 50;

    public TimeSpan ArchiveEventRecoveryThreshold { get; init; } = TimeSpan.FromDays(90);

    public TimeSpan EventPollingInterval { get; init; } = TimeSpan.FromSeconds(1);

    public TimeSpan StatePollingInterval { get; init; } = TimeSpan.FromSeconds(5);

    public TimeSpan SendTimeout { get; init; } = TimeSpan.FromMinutes(1);

    public TimeSpan ReceiveTimeout { get; init; } = TimeSpan.FromMinutes(10);
}
