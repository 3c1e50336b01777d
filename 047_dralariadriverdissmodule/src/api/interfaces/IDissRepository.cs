namespace dralaria.driver.diss.module.api.interfaces;

/// <summary>
/// Repository layer for basic operations with DISS systems.
/// </summary>
public interface IDissRepository: IDisposable
{
    /// <summary>
    /// Updates last event time for DISS system from the url.
    /// </summary>
    ValueTask UpdateLastEventTime(string dissUrl, DateTimeOffset lastEventTime, CancellationToken token);

    /// <summary>
    /// Get last event time for DISS system from the url.
    /// </summary>
    ValueTask<DateTimeOffset> GetLastEventTime(string dissUrl, CancellationToken token);
}
