/*
 * Describes an access point unit: its reader ids, rights and antipassback settings, plus a check
 * whether a given reader belongs to it.
 */
using System.Collections.Generic;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.nodes;

namespace dralaria.driver.bolid.module.interfaces;

public interface IAccessPoint : IBolidUnit
{
    IEnumerable<int> ReaderIds { get; }
    int Rights { get; }
    int Antipassback { get; }
    int AntipassbackLockTime { get; }
    bool IsZonalAntipassback { get; }
    bool HasReader(IReader reader);
}
