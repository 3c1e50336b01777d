using dralaria.primitives;
using dralaria.primitives.service.exten;

using dralaria.driver.bacnet.module.services.handlers;

namespace dralaria.driver.bacnet.module.services;

/// <summary>
/// Registers no services; the constructor is empty.
/// </summary>
public class BACnetDi : IDiModule
{
    public BACnetDi()
    {
    }
}
