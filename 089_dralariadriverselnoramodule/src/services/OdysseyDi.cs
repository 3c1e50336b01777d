using dralaria.primitives;
using dralaria.primitives.api.mediatr.request;
using MediatR;
using Microsoft.Extensions.DependencyInjection;

namespace dralaria.driver.selnora.module.services;

/// <summary>
/// Registers this module with the host through IDiModule.
/// </summary>
public class OdysseyDi :   IDiModule
{
    
}
