/*
 * Describes a reader unit by the id of its access point, its direction and two flags.
 */
using dralaria.driver.bolid.module.consts;
using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.bolid.module.interfaces;

public interface IReader : IBolidUnit
{
    int AccessPointId { get; }
    int Direction { get; }
    bool IsAllSections { get; }
    bool IsAllSectionGroups { get; }
}
