/*
 * Holds three byte settings: train type, violation duration and delay.
 */
namespace dralaria.driver.perco.module.interfaces.resource;

public interface ITrain
{
	public byte TrainType { get; }
	public byte TrainDurationViolation { get; }
	public byte TrainDelay { get; }
}
