/*
 * Declares the area and access-point status codes and a delegate that turns a list of
 * configuration bytes into a name-to-value dictionary. It also declares an asynchronous repository
 * interface for device records. The repository keys records by a guid string, offers a second
 * lookup that takes a predicate, and updates each device's last event and last state numbers
 * through separate calls.
 */
using dralaria.driver.rubicon.module;
using System;
using static RunModule.Protocol;

namespace RunModule
{
	/// <summary>
	/// Codes 0 to 17 with no gaps; DISARMED is zero, so default(AreaStatuses) reads as disarmed.
	/// </summary>
	enum AreaStatuses : ushort
	{
		DISARMED = 0,
		TECHNO = 1,
		ARMED = 2,
		AUTO_ON = 3,
		NORM = 4,
		NOT_READY = 5,
		RESTORE = 6,
		BYPASS = 7,
		FAILURE = 8,
		ERROR = 9,
		INTRUSION = 10,
		ALARM = 11,
		SILENT_ALARM = 12,
		FIRE1 = 13,
		FIRE2 = 14,
		EVAC_DELAY = 15,
		LAUNCH_ENDS = 16,
		LAUNCH = 17,
	}

	/// <summary>
	/// The codes are sparse and equal EventCodes values: WAITING 0x14 is WAIT_START, HELDED 0x16 is
	/// DOOR_HOLDING, CLOSED 0x1d is DOOR_CLOSED, and LOST 0x20 is ND_NO_CONNECTION.
	/// </summary>
	enum APStatuses : ushort
	{
		NORM = 0,
		WAITING = 0x14,
		HELDED = 0x16,
		CRACKED = 0x17,
		BLOCKED = 0x1b,
		UNLOCKED = 0x1c,
		CLOSED = 0x1d,
		OPENED = 0x1e,
		LOST = 0x20,
	}

	delegate System.Collections.Generic.Dictionary<string, object> CreateConfigParamsDelegate(System.Collections.Generic.List<byte> cfgData);
}

namespace dralaria.driver.rubicon.module
{
	public interface IRubiconRepository
	{
		 System.Threading.Tasks.ValueTask<RubiconDevice> GetDeviceAsync(string guid, System.Threading.CancellationToken token = default);
		 /// <summary>
		 /// Takes an expression tree rather than a delegate, so an implementation can inspect or
		 /// translate the condition instead of only invoking it.
		 /// </summary>
		 System.Threading.Tasks.ValueTask<RubiconDevice> GetDeviceAsync(System.Linq.Expressions.Expression<Func<RubiconDevice, bool>> predicate, System.Threading.CancellationToken token = default);
		 System.Threading.Tasks.ValueTask UpdateDeviceAsync(RubiconDevice device, System.Threading.CancellationToken token = default);
		 System.Threading.Tasks.ValueTask UpdateLastEventNumAsync(string deviceGuid, int lastEventNum, System.Threading.CancellationToken token = default);
		 System.Threading.Tasks.ValueTask UpdateLastStateNumAsync(string deviceGuid, int lastStateNum, System.Threading.CancellationToken token = default);
		 System.Threading.Tasks.ValueTask<bool> DeviceExistsAsync(string deviceGuid, System.Threading.CancellationToken token = default);
		 System.Threading.Tasks.ValueTask DeleteDeviceAsync(string deviceGuid, System.Threading.CancellationToken token = default);
		 System.Threading.Tasks.ValueTask<RubiconDevice[]> GetAllDevicesAsync(System.Threading.CancellationToken token = default);
		 System.Threading.Tasks.ValueTask AddDevices(string guid, string id, System.Threading.CancellationToken token = default);
	}
}
