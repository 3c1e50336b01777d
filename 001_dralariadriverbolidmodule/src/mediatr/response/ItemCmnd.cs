/*
 * Handles a MediatR request that sends one control command for a unit to the service. The command
 * number is parsed from the action id. For readers of the two Bolid reader types, the command is
 * sent to the access point that holds the reader. Calls on one handler instance are sent one at a
 * time through a semaphore.
 */
using System.Text.RegularExpressions;
using dralaria.driver.bolid.module.api.interfaces;
using dralaria.driver.bolid.module.api.models;
using dralaria.driver.bolid.module.interfaces;
using dralaria.driver.bolid.module.mediatr.request;
using dralaria.driver.bolid.module.utils;
using dralaria.primitives;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using MediatR;
using Microsoft.Extensions.Logging;
using dralaria.primitives.server.exceptions;

namespace dralaria.driver.bolid.module.mediatr.response;

public class ItemCmnd(
    ILogger<ItemCmnd> logger, IBolidApiFactory apiFactory) : IRequestHandler<Generic<(IContextOrionApi ctx, IUnit root, IBolidUnit unit, IAction action), IApiResult>, IApiResult>
{
    #region Implementation of IRequestHandler<in Generic<(IContextOrionApi,IUnit,IBolidUnit,IAction),IApiResult>,IApiResult>

    public async Task<IApiResult> Handle(Generic<(IContextOrionApi ctx, IUnit root, IBolidUnit unit, IAction action), IApiResult> request,
                                          CancellationToken token)
    {
        var (ctx, root, unit, action) = request.Data;
        var commandApi = await _apiFactory.GetCommandApi(ctx, token);
        // The action id must be CONTROL_CMD_ followed by 1 to 4 digits. For example,
        // CONTROL_CMD_12 gives command 12, and any other id throws CoreException.
        var match = _cmdRegex.Match(action.Id);
        if(!match.Success) throw new CoreException("Wrong command", CoreError.IncorrectData);
        if(!int.TryParse(match.Groups["command"].Value, out var command)) throw new CoreException("Wrong command", CoreError.IncorrectData);
        // If no access point under root holds the reader, or the one found is not an IBolidUnit,
        // the unit itself is sent.
        IBolidUnit? bolidItem = (unit is { InternalType: "AX_BOLID_PKU_READER" or "AX_BOLID_READER" } &&                 
                unit is IReader reader &&                 
                root.GetNode(x => x is IAccessPoint ap && ap.HasReader(reader)) is IBolidUnit accessPoint) ? accessPoint : unit;
        // The semaphore is released even if ControlItems throws.
        await _semaphore.WaitAsync(token);
        try
        {
            var item = bolidItem.ToTItem();
            var result = await commandApi.ControlItems([item], command, token);
            return result;
        }
        finally
        {
            _semaphore.Release();
        }
    }

    #endregion

    #region Private

    private static readonly Regex _cmdRegex = new ("^CONTROL_CMD_(?<command>\\d{1,4})$");
    private IBolidApiFactory _apiFactory = apiFactory;
    /// <summary>
    /// One permit per handler instance, so concurrent Handle calls on the same instance send their
    /// commands one after another. The command API is fetched before the permit is taken.
    /// </summary>
    private readonly SemaphoreSlim _semaphore = new (1, 1);

    #endregion
}
