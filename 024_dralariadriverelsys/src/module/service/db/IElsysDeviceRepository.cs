/*
 * Device access keyed by a controller Guid plus an int device id. A single delete returns a bool,
 * while the list delete returns an int.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace dralaria.driver.elsys.module.service.db;

public interface IElsysDeviceRepository
{
    ValueTask<ElsysDevice> GetDevice(Guid controllerId, int deviceId, CancellationToken token);
    ValueTask<ElsysDevice> UpdateDevice(ElsysDevice device, CancellationToken token);
    ValueTask<bool> DeleteDevice(Guid controllerId, int deviceId, CancellationToken token);
    ValueTask<int> DeleteDevices(Guid controllerId, List<int> deviceIds, CancellationToken token);
}
