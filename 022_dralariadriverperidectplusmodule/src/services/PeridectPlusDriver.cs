/*
 * Runs a PeridectPlus device from its root unit. PostInitialize seeds child states, then loops
 * every two seconds: it opens a fresh API from the root settings, checks the connection and, when
 * the device answers, polls states until the poll returns or fails. DownloadConfiguration fetches
 * the configuration through the grubber API and maps it into units with AutoMapper, and
 * PerformAction dispatches each action through MediatR by the unit's interface. The API factory
 * comes from root.DeviceLogic, falling back to SetupApi with the lazily created factory.
 */
using System.Runtime.CompilerServices;
using AutoMapper;
using dralaria.driver.peridect_plus.module.api.api_result;
using dralaria.driver.peridect_plus.module.api.interfaces;
using dralaria.driver.peridect_plus.module.consts;
using dralaria.driver.peridect_plus.module.interfaces;
using dralaria.driver.peridect_plus.module.mediatr.request;
using dralaria.driver.peridect_plus.module.utils;
using dralaria.lib.driver.abstraction;
using dralaria.primitives;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.server.exceptions;
using MediatR;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.peridect_plus.module.services;

/// <summary>
/// The controller of a Peridect+ device: it probes the device, polls its states through the state
/// API, downloads its configuration through the grubber API and hands each action to the handler
/// of the unit's kind.
/// </summary>
internal sealed class PeridectPlusDriver(
    ILogger<PeridectPlusDriver> logger,
    IMediator mediator,
    IStringLocalizer<PeridectPlusDriver> localizer,
    Lazy<IPeridectPlusApiFactory> apiFactory,
    IPeridectPlusRepository repository,
    IMapper mapper) : Driver<IPeridectPlusApiFactory>(logger, mediator, localizer)
{
    public override string Brand => Driver.BRAND;
    public override string Model => Driver.MODEL;
    public override string Version => Driver.VERSION;
    public override string AsmName => Driver.ASM;
    public override string ServiceOwner => Driver.INTERNAL_TYPE;

    protected override async ValueTask PostInitialize(RootNode<IPeridectPlusApiFactory> root, CancellationToken token)
    {
        // Initial child states are written once, before the first connection attempt.
        await root.SetInitChildStates(root.DataBus, repository, Localizer, token);

        while (!token.IsCancellationRequested)
        {
            try
            {
                // The factory holds the discovery socket on the driver's port 30303, taken with the
                // first device that starts.
                var factory = root.DeviceLogic ?? await root.SetupApi(apiFactory.Value);
                // The API and the state API are disposed at the end of every pass, so each pass
                // connects from scratch.
                using var api = factory.GetPeridectPlusApi(root.GetRootSettigs(Localizer));
                if (await api.CheckConnection(token))
                {
                    await root.SetState(root.DataBus, Localizer, States.CONNECTED, token);
                    using var stateApi = factory.GetStateApi(api);
                    // When GetStates returns, the pass ends and a new connection is made after the
                    // pause.
                    await stateApi.GetStates(root, root.DataBus, token);
                }
                else
                {
                    await root.SetState(root.DataBus, Localizer, States.DISCONNECTED, token);
                }
            }
            catch (OperationCanceledException) when (token.IsCancellationRequested)
            {
                return;
            }
            catch (Exception ex)
            {
                // Any other failure, including a cancellation not caused by this token, marks the
                // root disconnected and writes an ERROR event, and then the loop retries.
                Logger.LogError(Driver.LogId, "Peridect+ {uid}: {error}", root.Uid, ex.Message);
                await root.SetState(root.DataBus, Localizer, States.DISCONNECTED, token);
                await root.DataBus.Write(root.CreateLocalizedEvent(Events.ERROR, Localizer, ex.Message), token);
            }

            // ContinueWith swallows the cancellation of the delay, so a cancelled token ends the
            // loop at the while check instead of throwing here.
            await Task.Delay(2000, token).ContinueWith(_ => { });
        }
    }

    protected override async IAsyncEnumerable<(string parent, IUnit child)> DownloadConfiguration(
        RootNode<IPeridectPlusApiFactory> root, IUnit unit, [EnumeratorCancellation] CancellationToken token)
    {
        // Fails with not_initialized until root.DeviceLogic holds a factory.
        var factory = root.DeviceLogic ?? throw new CoreException("Api is not initialized", CoreError.not_initialized);
        // Both APIs live until the enumeration ends or is disposed early.
        using var api = factory.GetPeridectPlusApi(root.GetRootSettigs(Localizer));
        using var grubber = factory.GetGrubberApi(api);
        var config = await grubber.DownloadConfiguration(token);
        // An unsuccessful download is reported as Unavailable, with the localized DISCONNECTED
        // text.
        if (!config.Success)
            throw new CoreException(Localizer[Localization.DISCONNECTED], CoreError.Unavailable);

        // The root is passed to the mappings under the "unit" key, and the mapped pairs come out
        // as parent uid and unit.
        foreach (var item in mapper.Map<IEnumerable<(string, IUnit)>>(config.Data, opt => opt.Items["unit"] = root))
            yield return item;
    }

    protected override async Task<IMessage> PerformAction(RootNode<IPeridectPlusApiFactory> root, IUnit unit,
        IAction action, CancellationToken token)
    {
        // The first matching case wins. The root goes to its own handler, a detector group reaches
        // the segment handler as an ISegment unless it is also an IDetector, and IInput and
        // ILipInput share the IBaseInput handler. A unit of no listed kind throws instead of
        // returning a failure event.
        ApiResult result = unit switch
        {
            RootNode<IPeridectPlusApiFactory> => await Mediator.Send(
                new Generic<(RootNode<IPeridectPlusApiFactory>, IAction, IStringLocalizer), ApiResult>((root, action, Localizer)), token),
            IDetector detector => await Mediator.Send(
                new Generic<(RootNode<IPeridectPlusApiFactory>, IDetector, IAction, IStringLocalizer), ApiResult>((root, detector, action, Localizer)), token),
            ISegment segment => await Mediator.Send(
                new Generic<(RootNode<IPeridectPlusApiFactory>, ISegment, IAction, IStringLocalizer), ApiResult>((root, segment, action, Localizer)), token),
            IOutput output => await Mediator.Send(
                new Generic<(RootNode<IPeridectPlusApiFactory>, IOutput, IAction, IStringLocalizer), ApiResult>((root, output, action, Localizer)), token),
            IBaseInput input => await Mediator.Send(
                new Generic<(RootNode<IPeridectPlusApiFactory>, IBaseInput, IAction, IStringLocalizer), ApiResult>((root, input, action, Localizer)), token),
            _ => throw new CoreException("Unknown action", CoreError.not_implemented)
        };

        // On success the event text comes from GetReactLocalization for the unit and action id; on
        // failure it is the handler's error.
        return result.Success
            ? unit.CreateLocalizedEvent(Events.CMND_EXECUTED, Localizer, Localizer.GetReactLocalization(unit, action.Id))
            : unit.CreateLocalizedEvent(Events.CMND_FAILED, Localizer, result.Error);
    }

    /// <summary>
    /// A change of the root's settings (its address or RTU key) reconnects with them.
    /// </summary>
    protected override Task UpdateSettings(RootNode<IPeridectPlusApiFactory> root, IUnit node, ISettings settings,
        IDictionary<string, (object oldVal, object newVal)> changes, CancellationToken token)
    {
        if (ReferenceEquals(node, root) && changes.Any())
        {
            // The new loop is not awaited, so this returns at once.
            root.CancelTask();
            _ = PostInitialize(root, root.Token);
        }

        return Task.CompletedTask;
    }
}
