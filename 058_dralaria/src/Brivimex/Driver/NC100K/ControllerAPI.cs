/*
 * Declares the driver's name, a compile-time constant string.
 */
namespace Brivimex.Driver.NC100K;

public class ControllerAPI
{
	public const string Name = "nc100k";
}
