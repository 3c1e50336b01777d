/*
 * Contract that downloads configuration from a VaubanVersoApi root node through the given mediator
 * and returns pairs of a string and an IUnit.
 */
using dralaria.driver.vauban_verso.module.impl.Entities;
using dralaria.lib.driver.abstraction;
using dralaria.primitives.poco.interfaces;
using MediatR;

namespace dralaria.driver.vauban_verso.module.impl.Managers;

internal interface IDownloadConfigurationManager
{
    Task<List<(string, IUnit)>> DownloadConfigAsync(RootNode<VaubanVersoApi> root, IMediator mediator);
}
