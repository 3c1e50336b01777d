/*
 * Declares a settable Parent unit link for the types that implement it.
 */
namespace dralaria.driver.forteza.module.interfaces;

using primitives.poco.interfaces;

public interface IFortezaDeviceChild
{
	IUnit Parent { get; set; }
}
