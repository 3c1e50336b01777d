/*
 * Turns the supervisor's flat panel and device lists into nested Config nodes, with one async
 * iterator per tree level. GetNetworks, GetPanels and GetLayers each call the next level down for
 * every item and pass that result through collect, which decides whether the item's children are
 * filled. Devices end the chain with no children. Each level does its own read on the api, so a
 * full download from the network level reads the panel list once at the top and once per network,
 * and the device list once per panel and once per layer. Nodes are yielded as soon as each is
 * ready, so a caller may stop early.
 */
using System.Runtime.CompilerServices;
using dralaria.driver.oblerex.module.consts;
using dralaria.driver.oblerex.module.services.api.interfaces;
using dralaria.driver.oblerex.module.services.api.models;
using Microsoft.Extensions.Localization;

namespace dralaria.driver.oblerex.module.services.api;

/// <summary>
/// Builds the tree (networks, panels, layers, devices) from the supervisor's panel and device
/// lists. Without partialDownload each level carries the levels below it; with it, only its own.
/// A failed read arrives as one failed result that ends the sequence.
/// </summary>
internal class GrubberApi(IStringLocalizer localizer, ISprvsrPlusApi api) : IGrubberApi
{
    public async IAsyncEnumerable<ApiResult<Config>> GetNetworks(bool partialDownload,
        [EnumeratorCancellation] CancellationToken token)
    {
        var panels = await api.GetPanels(token);
        if (!panels.Success)
        {
            yield return new(false, default, panels.Error);
            yield break;
        }

        // Networks are derived from the panel records and de-duplicated with Distinct, so the
        // network level needs no list of its own.
        foreach (var network in panels.Data!.Select(p => new NetworkModel(p.NetworkAddress, p.NetworkName)).Distinct())
        {
            // The nested call always asks for full children (false), so partialDownload only
            // decides whether this network's subtree is gathered at all. With true, the network
            // comes back with an empty children list and GetPanels is never enumerated, so there
            // is no second panel read.
            var children = await collect(GetPanels(network.Address, false, token), partialDownload);
            if (!children.Success)
            {
                // A failure anywhere below replaces this network with a failed result carrying
                // that error. Networks already yielded stay with the caller.
                yield return new(false, default, children.Error);
                yield break;
            }

            yield return new(true, new Config(network.Name, DriverConsts.NETWORK,
                new Dictionary<string, object> { [Params.ADDRESS] = network.Address }, children.Data!));
        }
    }

    public async IAsyncEnumerable<ApiResult<Config>> GetPanels(int networkAddress, bool partialDownload,
        [EnumeratorCancellation] CancellationToken token)
    {
        var panels = await api.GetPanels(token);
        if (!panels.Success)
        {
            yield return new(false, default, panels.Error);
            yield break;
        }

        // Only panels whose network address matches become nodes. An address with no panels yields
        // nothing and reports no error.
        foreach (var panel in panels.Data!.Where(p => p.NetworkAddress == networkAddress))
        {
            var children = await collect(GetLayers(networkAddress, panel.Address, false, token), partialDownload);
            if (!children.Success)
            {
                yield return new(false, default, children.Error);
                yield break;
            }

            yield return new(true, new Config(panel.Name, DriverConsts.PANEL, new Dictionary<string, object>
            {
                [Params.NETWORK_ADDRESS] = networkAddress,
                [Params.ADDRESS] = panel.Address,
                [Params.IS_SEND_RESET] = panel.IsSendReset,
                [Params.IS_SEND_ALARM] = panel.IsSendAlarm,
                [Params.IS_SEND_SILENCE_ALARM] = panel.IsSendSilenceAlarm,
                [Params.IS_SEND_SILENCE_BUZZER] = panel.IsSendSilenceBuzzer,
                [Params.IS_SEND_EVACUATION] = panel.IsSendEvacuation
            }, children.Data!));
        }
    }

    public async IAsyncEnumerable<ApiResult<Config>> GetLayers(int networkAddress, int panelAddress, bool partialDownload,
        [EnumeratorCancellation] CancellationToken token)
    {
        var devices = await api.GetDevices(token);
        if (!devices.Success)
        {
            yield return new(false, default, devices.Error);
            yield break;
        }

        // Layers have no record of their own: they are the distinct layer values built from the
        // devices on this network and panel.
        foreach (var layer in devices.Data!
                     .Where(d => d.NetworkAddress == networkAddress && d.PanelAddress == panelAddress)
                     .Select(d => new LayerModel(d.LayerAddress, d.NetworkAddress, d.PanelAddress)).Distinct())
        {
            var children = await collect(GetDevices(networkAddress, panelAddress, layer.Address, token), partialDownload);
            if (!children.Success)
            {
                yield return new(false, default, children.Error);
                yield break;
            }

            // The layer's display name is the localized "layer_name" text, with the layer address
            // passed as its argument.
            yield return new(true, new Config(localizer["layer_name", layer.Address], DriverConsts.LAYER,
                new Dictionary<string, object>
                {
                    [Params.NETWORK_ADDRESS] = networkAddress,
                    [Params.PANEL_ADDRESS] = panelAddress,
                    [Params.ADDRESS] = layer.Address
                }, children.Data!));
        }
    }

    public async IAsyncEnumerable<ApiResult<Config>> GetDevices(int networkAddress, int panelAddress, int layerAddress,
        [EnumeratorCancellation] CancellationToken token)
    {
        var devices = await api.GetDevices(token);
        if (!devices.Success)
        {
            yield return new(false, default, devices.Error);
            yield break;
        }

        foreach (var device in devices.Data!.Where(d =>
                     d.NetworkAddress == networkAddress && d.PanelAddress == panelAddress && d.LayerAddress == layerAddress))
        {
            // Devices are the leaves: each carries its id, its full address path and an empty
            // children list.
            yield return new(true, new Config(device.Name, DriverConsts.DEVICE, new Dictionary<string, object>
            {
                [Params.IDENTIFIER] = device.Id,
                [Params.NETWORK_ADDRESS] = networkAddress,
                [Params.PANEL_ADDRESS] = panelAddress,
                [Params.LAYER_ADDRESS] = layerAddress,
                [Params.ADDRESS] = device.Address,
                [Params.IS_SEND_OUTPUT_ACTIVATION] = device.IsSendOutputActivation,
                [Params.IS_SEND_OUTPUT_PASSIVATION] = device.IsSendOutputPassivation,
                [Params.IS_SEND_DAMPER_INFO_REQUEST] = device.IsSendDamperInfoRequest,
                [Params.IS_SEND_ANALOGUE_VALUE_REQUEST] = device.IsSendAnalogueValueRequest
            }, []));
        }
    }

    /// <summary>
    /// Gathers the level below, or nothing when only this level is downloaded.
    /// </summary>
    private static async Task<ApiResult<IReadOnlyCollection<Config>>> collect(IAsyncEnumerable<ApiResult<Config>> items,
        bool partialDownload)
    {
        var list = new List<Config>();
        // Returning before the await foreach means the lower iterator is never started, so neither
        // its api read nor anything deeper runs.
        if (partialDownload)
            return new(true, list);
        await foreach (var item in items)
        {
            // The list gathered so far is returned with the failure, but the callers here pass on
            // only the error.
            if (!item.Success)
                return new(false, list, item.Error);
            list.Add(item.Data);
        }

        return new(true, list);
    }
}
