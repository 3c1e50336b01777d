/*
 * Typed calls to the remote access system. Each takes a request object and returns its
 * deserialized response. Disposing a client releases its HTTP connection.
 */
using dralaria.driver.diss.module.models;
using dralaria.driver.diss.module.models.repsonses;

namespace dralaria.driver.diss.module.api.interfaces
{
	public interface IDissClient : IDisposable
	{
		/// <summary>
		/// Every method sends a POST request and awaits its response, and the cancellation token
		/// stops that exchange.
		/// </summary>
		ValueTask<EventResponse> GetCardEvents(GetCardEventRequest request, CancellationToken cancellationToken);
		ValueTask<RootResponse> GetAllSiteUnits(GetAllSiteUnitsRequest request, CancellationToken cancellationToken);
		ValueTask<DoorStateResponse> GetDoorStatus(GetDoorStatusRequest request, CancellationToken cancellationToken);
		ValueTask<AlarmStateResponse> GetAlarmListStatus(GetAlarmListStatusRequest request, CancellationToken cancellationToken);
		ValueTask<CommandResponse> LockUnlockDoor(LockUnlockDoorRequest request, CancellationToken cancellationToken);
		ValueTask<CommandResponse> SetAccessMode(SetAccessModeRequest request, CancellationToken cancellationToken);
	}
}
