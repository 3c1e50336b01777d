using dralaria.boilerplate.data.model;
using dralaria.boilerplate.data.service;
using dralaria.driver.beltano.module.api;

namespace dralaria.driver.beltano.module.service.providers;

/// <summary>
/// Holds no state and does nothing with the API or logger it is given.
/// </summary>
public class BeltanoTimezoneProvider
{
    public BeltanoTimezoneProvider(IBeltanoApi api, ILogger logger)
    {
    }
}
