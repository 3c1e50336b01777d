/*
 * Marks a unit as a zone with a settable LineAddress; all four Liana zone classes implement it.
 */
namespace dralaria.driver.forteza.module.interfaces;

using primitives.poco.interfaces;

public interface IFortezaLianaZone : IUnit
{
	int LineAddress { get; set; }
}
