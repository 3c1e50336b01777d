using Microsoft.EntityFrameworkCore;
using dralaria.driver.paxton.module.models.events;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.paxton.module.impl.repository;

/// <summary>
/// Repository for handling Paxton event operations, including storing and retrieving the last event ID.
/// </summary>
public class EventRepository
{
    private readonly ILogger _logger;
    private readonly PaxtonContext _dbContext;
    /// <summary>
    /// The ID last read or written for each device. A device without a stored row receives its own
    /// value, and 0 before that.
    /// </summary>
    private readonly Dictionary<string, ulong> _lastEventIds = new();

    /// <summary>
    /// Initializes a new instance of the <see cref="EventRepository"/> class.
    /// </summary>
    /// <param name="logger">The logger instance used for logging errors and information.</param>
    /// <param name="dbContext">The Paxton database context.</param>
    public EventRepository(ILogger logger, PaxtonContext dbContext)
    {
        _logger = logger;
        _dbContext = dbContext;
    }

    /// <summary>
    /// Retrieves the last event ID asynchronously from the database.
    /// </summary>
    /// <param name="deviceIndex">The unique device index.</param>
    /// <returns>A task that represents the asynchronous operation, containing the last event ID as a ulong.</returns>
    public async Task<ulong> GetLastEventIdAsync(string deviceIndex)
    {
        try
        {
            // Find the last event record asynchronously.
            var lastEvent = await _dbContext.LastEvents.FirstOrDefaultAsync(x=>x.DeviceIndex == deviceIndex);
            // No stored row means the device has not been processed yet.
            if (lastEvent == null)
            {
                // If no record is found, return the device's current in-memory value.
                return _lastEventIds.GetValueOrDefault(deviceIndex);
            }

            // Sync the in-memory value and return it.
            _lastEventIds[deviceIndex] = lastEvent.LastEventId;
            return lastEvent.LastEventId;
        }
        catch (Exception ex)
        {
            // On a database failure the device's last in-memory ID is returned, so the caller continues
            // from there.
            _logger.LogError($"GetLastEvent error - {ex.Message} ||| {ex.InnerException}");
            return _lastEventIds.GetValueOrDefault(deviceIndex);
        }
    }

    /// <summary>
    /// Updates the last event ID asynchronously in the database.
    /// </summary>
    /// <param name="lastEventId">The new last event ID to be stored.</param>
    /// <param name="deviceIndex">The unique device index.</param>
    /// <returns>A task representing the asynchronous operation.</returns>
    public async Task UpdateLastEventIdAsync(ulong lastEventId, string deviceIndex)
    {
        try
        {
            // Retrieve an existing record asynchronously.
            var lastEvent = await _dbContext.LastEvents.FirstOrDefaultAsync(x=>x.DeviceIndex == deviceIndex);
            // A new row does not update _lastEventIds; only existing rows do.
            if (lastEvent == null)
            {
                // If no record exists, add a new one using AddAsync.
                await _dbContext.AddAsync(new PaxtonLastEvent() { DeviceIndex = deviceIndex, LastEventId = lastEventId });
            }
            else
            {
                // Update the in-memory value and set it on the retrieved record.
                _lastEventIds[deviceIndex] = lastEventId;
                lastEvent.LastEventId = lastEventId;
            }

            // Persist changes to the database asynchronously.
            await _dbContext.SaveChangesAsync();
        }
        catch (Exception ex)
        {
            // Errors are logged and swallowed, so an ID that fails to save is read again from the
            // old value on the next call.
            _logger.LogError($"UpdateLastEventId error - {ex.Message} ||| {ex.InnerException}");
        }
    }
}
