using dralaria.driver.axis.module.interfaces;
using dralaria.driver.axis.module.services;
using dralaria.driver.axis.module.services.interfaces;
using dralaria.driver.axis.module;
using dralaria.primitives;
using dralaria.primitives.service.interfaces;
using Microsoft.Extensions.DependencyInjection;
using dralaria.driver.axis.module.models;

namespace dralaria.driver.axis.module.services;

/// <summary>
/// Dependency injection module for the driver; it currently registers nothing.
/// </summary>
public class AxisDi : IDiModule
{
}
