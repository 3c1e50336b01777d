/*
 * Describes an IUnit at a byte address with byte timing settings and int mode settings, such as
 * StateContact, OutputMode, Direction and FireAlarmReact. GetReaderBinds returns its reader
 * bindings as an array.
 */
using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.perco.module.interfaces.resource;

public interface IExecutor : IUnit
{
	public byte Address { get; }
	public byte TimeUnlock { get; }
	public byte HeldExecutor { get; }

	public int StateContact { get; }
	public int StateClosed { get; }
	public int NormalizeOut { get; }
	public int OutputMode { get; }
	public int UsePreaccess { get; }
	public int AntiPass { get; }
	public int Direction { get; }
	public int FireAlarmReact { get; }
	public int CommisionTime { get; }
	public int ImpulseTime { get; }

	ReaderBinds[] GetReaderBinds();
}
