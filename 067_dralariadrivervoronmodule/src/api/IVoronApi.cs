/*
 * Declares the asynchronous device contract: Connect streams untyped incoming objects, Arm,
 * Disarm, Confirm and ConfirmAll act on a zone and sensor, and GetConfiguration streams
 * configuration units.
 */
using dralaria.driver.voron.module.api.models;

using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace dralaria.driver.voron.module.api
{
	interface IVoronApi : IDisposable
	{
		IAsyncEnumerable<object> Connect(string ip, int port, CancellationToken token);
		ValueTask Arm(int zoneId, int sensorId, CancellationToken token);
		ValueTask Disarm(int zoneId, int sensorId, CancellationToken token);
		ValueTask Confirm(int zoneId, int sensorId, int alarmId, CancellationToken token);
		ValueTask ConfirmAll(int zoneId, int sensorId, CancellationToken token);
		IAsyncEnumerable<InternalUnit> GetConfiguration(CancellationToken token);
	}
}
