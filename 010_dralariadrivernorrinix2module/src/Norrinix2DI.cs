using dralaria.primitives;
using Microsoft.Extensions.DependencyInjection;

namespace dralaria.driver.norrinix2.module;

/// <summary>
/// Registers nothing; the module exists only to satisfy IDiModule.
/// </summary>
public class Norrinix2DI : IDiModule
{
    public Norrinix2DI()
    {
    }
}
