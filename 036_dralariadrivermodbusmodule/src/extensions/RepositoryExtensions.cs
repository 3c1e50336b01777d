/*
 * Looks up a stored Modbus device, either by its guid or by its connection settings. The
 * settings-based GetDevice first calls FindDevice and calls CreateDevice only when no match comes
 * back, so a device that is already stored is reused rather than added again. CreateDevice gives
 * the new device a fresh guid and stores it before returning it.
 */
using System.Linq.Expressions;

using dralaria.driver.modbus.module.api.models;
using dralaria.driver.modbus.module.consts;
using dralaria.driver.modbus.module.interfaces;

using Microsoft.Extensions.Logging;


namespace dralaria.driver.modbus.module.extensions;

internal static class RepositoryExtensions
{
	internal static async Task<ModbusDbDevice> GetDevice(this IModbusRepository repository,
		Guid deviceGuid, ILogger logger,
		CancellationToken token)
	{
		var device = await repository.GetDevice(deviceGuid, token);

		return device;
	}

	/// <summary>
	/// Returns the existing device whose connection details match the settings, otherwise a newly
	/// created and stored device.
	/// </summary>
	internal static async Task<ModbusDbDevice> GetDevice(this IModbusRepository repository,
		RootSettings settings, ILogger logger,
		CancellationToken token)
	{
		var device = await FindDevice(repository, settings, logger, token);

		if (device is null)
			device = await CreateDevice(repository, settings, logger, token);

		return device;
	}

	/// <summary>
	/// Copies both the ethernet and the COM fields whatever the connection type, so each record
	/// carries both sets of values; enums are stored as ints.
	/// </summary>
	private static async Task<ModbusDbDevice> CreateDevice(this IModbusRepository repository, RootSettings settings, ILogger logger, CancellationToken token)
	{
		var ethernetSettings = settings.EthernetSettings;
		var comSettings = settings.ComSettings;

		var device = new ModbusDbDevice
		{
			DeviceGuid = Guid.NewGuid(),
			ConnectionType = (int)settings.ConnectionType,
			IpAddress = ethernetSettings.IpAddress,
			Port = ethernetSettings.Port,
			ComTransportType = (int)comSettings.ComTransportType,
			ComPort = comSettings.ComPort
		};

		// The new device is persisted through UpdateDevice before it is logged and returned.
		await repository.UpdateDevice(device, token);

		logger.LogDebug(Driver.LogId, "Created new device: {0}", device);

		return device;
	}

	private static async Task<ModbusDbDevice> FindDevice(this IModbusRepository repository, RootSettings settings, ILogger logger, CancellationToken token)
	{
		var ethernetSettings = settings.EthernetSettings;
		var comSettings = settings.ComSettings;

		// COM devices are matched among stored COM devices by port name only; other types need
		// both IP address and port to match among the stored non-COM devices.
		var device = await repository.GetDevice(x =>
			settings.ConnectionType == ConnectionType.Com
				? x.ConnectionType == (int)ConnectionType.Com && x.ComPort == comSettings.ComPort
				: x.ConnectionType != (int)ConnectionType.Com && x.IpAddress == ethernetSettings.IpAddress && x.Port == ethernetSettings.Port, token);

		if (device is not null)
		{
			logger.LogDebug(Driver.LogId, "Device found: {0}", device);
			return device;
		}

		// Returns null when nothing matches; GetDevice relies on this to decide to create a
		// device.
		return null!;
	}
}
