/*
 * Persistence contract for handled alarms keyed by zone uid: it records a handled alarm id, clears
 * a zone's alarms, and reads a zone's handled alarm back.
 */
using dralaria.driver.voron.module.repository.models;

using System.Threading;
using System.Threading.Tasks;

namespace dralaria.driver.voron.module.repository
{
	public interface IVoronRepository
	{
		ValueTask UpdateHandledZoneAlarms(string zoneUid, int alarmId, CancellationToken token);
		ValueTask ClearZoneAlarms(string zoneUid, CancellationToken token);
		ValueTask<HandledZoneAlarm> GetHandledZoneAlarm(string zoneUid, CancellationToken token);
	}
}
