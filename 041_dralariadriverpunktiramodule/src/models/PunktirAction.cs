/*
 * Records one command issued for a unit, with its action id and time.
 */
using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.punktir_a.module.models;
public record PunktirAction(IUnit Unit, string ActionId, PunktirCommand Command, DateTime Time);
