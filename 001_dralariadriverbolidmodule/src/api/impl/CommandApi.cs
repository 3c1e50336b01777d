/*
 * Forwards a control command for a batch of items to the Orion context API, packing the items and
 * numeric command code into one request and returning its asynchronous result unchanged.
 */
using Microsoft.Extensions.Logging;

using dralaria.driver.bolid.module.api.interfaces;
using dralaria.driver.bolid.module.api.models;

namespace dralaria.driver.bolid.module.api.impl;

internal sealed class CommandApi(IContextOrionApi orionApi, ILogger logger) : ICommandApi
{
  private readonly ILogger _logger = logger;
  private readonly IContextOrionApi _orionApi = orionApi;

  public Task<IApiResult<TItem[]>> ControlItems(TItem[] items, int command, CancellationToken token)
  {
    // Every request built here carries a fixed PersonId of -1.
    var param = new ControlItemsRequest { Items = items, Command = command, PersonId = -1 };
    return _orionApi.ControlItemsAsync(param, token);
  }
}
