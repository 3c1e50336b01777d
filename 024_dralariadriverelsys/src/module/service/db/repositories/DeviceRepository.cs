/*
 * Looks up, upserts and deletes device rows identified by the pair of controller Guid and numeric
 * device id. Each method builds its predicate with DeviceDbRequestBuilder and delegates to
 * BaseRepository. Lookups and upserts return `with { }` copies of the entity, while deletes return
 * a flag or a row count.
 */
using dralaria.driver.elsys.module.consts;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.elsys.module.service.db.repositories;

internal class DeviceRepository : BaseRepository<ElsysDevice>, IElsysDeviceRepository
{
    private readonly ILogger<DeviceRepository> _logger;

    public DeviceRepository(
        SemaphoreSlim semaphore,
        ILogger<DeviceRepository> logger,
        ElsysContext context
    ) : base(semaphore, context)
    {
        _logger = logger;
    }

    public async ValueTask<ElsysDevice> GetDevice(Guid controllerId, int deviceId, CancellationToken token)
    {
        _logger.LogDebug(DriverConstants.LOG_ID, "[{service}] Getting device. ControllerId: {controllerId}. DeviceId: {deviceId}", nameof(DeviceRepository), controllerId, deviceId);

        var predicate = DeviceDbRequestBuilder.Create(controllerId)
            .AndDeviceId(deviceId)
            .Build();

        var result = await Get(predicate, token);

        // Null is passed through unchanged; a found row is copied so the caller gets a separate
        // instance.
        return result is null ? null : result with { };
    }

    public async ValueTask<ElsysDevice> UpdateDevice(ElsysDevice device, CancellationToken token)
    {
        _logger.LogDebug(DriverConstants.LOG_ID, "[{service}] Updating device: Device: {device}", nameof(DeviceRepository), device);

        var predicate = DeviceDbRequestBuilder.Create(device.ControllerId)
            .AndDeviceId(device.DeviceId)
            .Build();

        var result = await Update(device, predicate, token);

        return result with { };
    }

    public async ValueTask<bool> DeleteDevice(Guid controllerId, int deviceId, CancellationToken token)
    {
        _logger.LogDebug(DriverConstants.LOG_ID, "[{service}] Deleting device. ControllerId: {id}. DeviceId: {deviceId}", nameof(DeviceRepository), controllerId, deviceId);

        var predicate = DeviceDbRequestBuilder.Create(controllerId)
            .AndDeviceId(deviceId)
            .Build();

        // False when no row matches the controller and device pair.
        return await Delete(predicate, token);
    }

    public async ValueTask<int> DeleteDevices(Guid controllerId, List<int> deviceIds, CancellationToken token)
    {
        // The join runs only when debug logging is on; deviceIds [3, 5] is logged as "3,5".
        if (_logger.IsEnabled(LogLevel.Debug))
        {
            var ids = string.Join(',', deviceIds);

            _logger.LogDebug(DriverConstants.LOG_ID, "[{service}] Deleting all devices. ControllerId: {id}. DeviceIds: [{deviceIds}]", nameof(DeviceRepository), controllerId, ids);
        }

        var predicate = DeviceDbRequestBuilder.Create(controllerId)
            .AnyDeviceIds(deviceIds)
            .Build();

        // Returns the rows removed by the save; ids without a matching row add nothing to the
        // count.
        return await DeleteBulk(predicate, token);
    }

    internal override void Update(ElsysDevice entry, ElsysDevice data)
    {
        // An existing row gets only DeviceId copied from data; its other fields keep their stored
        // values.
        entry.DeviceId = data.DeviceId;
    }
}
