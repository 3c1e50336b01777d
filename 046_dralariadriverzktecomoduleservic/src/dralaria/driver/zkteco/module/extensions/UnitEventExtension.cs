/*
 * Reads device settings from units in the unit tree. Two methods gather child serials, dropping
 * children whose "serial" setting is empty. GetApiConfiguration pairs the controller's serial with
 * one ApiDoorConfig for each direct child of type AX_ZK_PUSH_DOOR. GetSerial and
 * GetDoorConfiguration throw CoreException when called on a unit of the wrong internal type.
 */
using dralaria.boilerplate.data.model;
using dralaria.driver.zkteco.module.services.api.models;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.server.exceptions;


namespace dralaria.driver.zkteco.module.extensions;


public static class UnitEventExtension
{
	internal static string[] GetSerials(this IUnit unit, Person p)
	{
		// One everywhere level is enough to return every child serial, skipping the ownership
		// filter below.
		if (p.AccessData.Levels.Any(x => x.IsEverywhere()))
		{
			return unit.GetAllSerials();
		}

		// A child is kept when any node GetNodes finds under it satisfies p.IsOwner for its Uid.
		return unit.GetChildren()
			.Where(x => x.GetNodes(n => p.IsOwner(n.Uid)).Any())
			.Select(x => x.Settings.Get<string>("serial", ""))
			.Where(x => !string.IsNullOrEmpty(x))
			.ToArray();
	}


	internal static string[] GetAllSerials(this IUnit unit)
	{
		return unit.GetChildren()
			.Select(x => x.Settings.Get<string>("serial", ""))
			.Where(x => !string.IsNullOrEmpty(x))
			.ToArray();
	}

	internal static int GetAddress(this IUnit unit)
	{
		return unit.Settings.Get<int>("address");
	}

	private static int getVerifyType(this IUnit unit)
	{
		return unit.Settings.Get<int>("verify_type");
	}

	private static int getInterTime(this IUnit unit)
	{
		return unit.Settings.Get<int>("inter_time");
	}

	private static int getDelay(this IUnit unit)
	{
		return unit.Settings.Get<int>("delay");
	}

	private static int getActiveTz(this IUnit unit)
	{
		return unit.Settings.Get<int>("active_tz");
	}

	private static int getSensorType(this IUnit unit)
	{
		return unit.Settings.Get<int>("sensor_type");
	}

	private static int getPassageModeTz(this IUnit unit)
	{
		return unit.Settings.Get<int>("passage_mode_tz");
	}

	internal static string GetSerial(this IUnit unit)
	{
		if (unit.InternalType != "AX_ZK_PUSH_CONTROLLER")
		{
			throw new CoreException("Internal type is wrong");
		}

		return unit.Settings.Get<string>("serial");
	}

	internal static ApiConfiguration GetApiConfiguration(this IUnit unit)
	{
		return new ApiConfiguration(
			Serial: unit.GetSerial(),
			DoorConfigurations: unit.GetChildren()
				.Where(x => x.InternalType == "AX_ZK_PUSH_DOOR")
				.Select(x => x.GetDoorConfiguration())
				.ToArray()
		);
	}

	internal static ApiDoorConfig GetDoorConfiguration(this IUnit unit)
	{
		if (unit.InternalType != "AX_ZK_PUSH_DOOR")
		{
			throw new CoreException("Internal type is wrong");
		}

		// Each field comes from the door unit's setting of the matching snake_case key, with
		// DoorId taken from "address".
		return new ApiDoorConfig
		{
			DoorId = unit.GetAddress(),
			VerifyType = unit.getVerifyType(),
			InterTime = unit.getInterTime(),
			Delay = unit.getDelay(),
			ActiveTz = unit.getActiveTz(),
			SensorType = unit.getSensorType(),
			PassageModeTz = unit.getPassageModeTz()
		};
	}
}
