/*
 * Downloads a device configuration from a gateway and turns it into a stream of (parent uid, unit)
 * pairs for building a unit tree. ExecuteAsync fetches the configuration XML, deserializes it into
 * element nodes and loads a lookup of object names and type descriptions. It then yields the root
 * with an empty parent uid, followed by the units produced by a recursive walk of the nodes.
 * ProcessElementNodesAsync creates each unit through the caller's constructor delegate and yields
 * it before walking its children, so a parent is always emitted before its descendants.
 * DetermineUnitName picks each unit's name from the gateway name lookup, the node's Description
 * field or the type description, in that order.
 */
using System.Collections.Immutable;
using System.Runtime.CompilerServices;
using Telvanor.StreletzIntegral.Api.Types;
using dralaria.driver.streletz.configuration;
using dralaria.driver.streletz.module.api;
using dralaria.driver.streletz.module.consts;
using dralaria.lib.driver.abstraction;
using dralaria.primitives.@extension;
using dralaria.primitives.poco.interfaces;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.streletz.module.use_cases;

public sealed class DownloadConfigurationUseCase
{
    private readonly ILogger<DownloadConfigurationUseCase> _logger;

    public DownloadConfigurationUseCase(ILogger<DownloadConfigurationUseCase> logger)
    {
        _logger = logger;
    }

    /// <summary>
    /// The stream is lazy, so nothing is fetched until enumeration starts. It throws
    /// InvalidOperationException when the gateway is missing or returns blank XML.
    /// </summary>
    public async IAsyncEnumerable<(string, IUnit?)> ExecuteAsync(
        DownloadConfigurationRequest request,
        [EnumeratorCancellation] CancellationToken token
    )
    {
        _logger.LogInformation(
            DriverConst.LogId,
            "Starting configuration download for unit: {UnitUid} ({UnitType})",
            request.Unit.Uid,
            request.Unit.InternalType
        );

        var api = request.Root.DeviceLogic;
        if (api is null)
        {
            _logger.LogError(DriverConst.LogId, "API is null - cannot download configuration");
            throw new InvalidOperationException("API connection not available");
        }

        _logger.LogDebug(DriverConst.LogId, "Getting configuration XML from API");
        var configurationXml = await api.GetConfigurationXmlAsync(token);

        // Whitespace-only XML counts as empty and stops the download before deserialization.
        if (string.IsNullOrWhiteSpace(configurationXml))
        {
            _logger.LogError(DriverConst.LogId, "GetXmlConfiguration returned empty XML");
            throw new InvalidOperationException(
                "GetXmlConfiguration returned empty XML from Streletz server"
            );
        }

        _logger.LogDebug(DriverConst.LogId, "Deserializing configuration");
        var elementNodes = ConfigurationSerializer.Deserialize(configurationXml);

        _logger.LogDebug(DriverConst.LogId, "Loading initial data from API");
        // The lookup is loaded once and shared by the whole recursive walk.
        var data = await LoadInitialDataAsync(api, token);

        // Counts only units yielded by the walk and not the root, so a configuration that yields
        // three child units logs 3.
        var createdCount = 0;

        // The root is yielded before the walk, so a consumer can register it before any child
        // refers to its Uid.
        yield return ("", request.Root);

        await foreach (var (parentUid, unit) in ProcessElementNodesAsync(
                           request.Root,
                           elementNodes,
                           request.Root.Uid,
                           data,
                           request.UnitConstructor,
                           token
                       ))
        {
            yield return (parentUid, unit);
            createdCount++;
        }

        _logger.LogInformation(
            DriverConst.LogId,
            "Configuration download completed. Created {Count} units",
            createdCount
        );
    }

    /// <summary>
    /// Gathers names from six gateway calls, made one after another, into a single Guid-keyed map.
    /// Because AddInfosToDictionary uses TryAdd, the first source to supply a Guid wins: an analog
    /// value name beats a geo device name with the same ObjectGuid. Type descriptions are kept in a
    /// separate map keyed by type key.
    /// </summary>
    private async Task<InitialData> LoadInitialDataAsync(IStreletzGateway api, CancellationToken token)
    {
        var names = new Dictionary<Guid, string>();

        AddInfosToDictionary(
            names,
            await api.GetInitialAnalogValuesAsync(token),
            item => item.AvInfo
        );
        AddInfosToDictionary(
            names,
            await api.GetAllGeoDevicesAsync(token),
            item => item.Info
        );
        AddInfosToDictionary(
            names,
            await api.GetOutputGroupsInfosAsync(token),
            item => item.Info
        );
        AddInfosToDictionary(
            names,
            await api.GetPartitionsInfosAsync(token),
            item => item.Info
        );
        AddInfosToDictionary(
            names,
            await api.GetPartitionGroupsInfosAsync(token),
            item => item.Info
        );
        AddInfosToDictionary(
            names,
            await api.GetFireAutomaticZonesInfosAsync(token),
            item => item.Info
        );

        var types = await api.GetConfigurationTypesAsync(token);

        return new InitialData(
            types.ToImmutableDictionary(t => t.Key, t => t.Description),
            names.ToImmutableDictionary() // Фиксация словаря name
        );
    }

    // Универсальный метод для добавления данных из Info в словарь
    private static void AddInfosToDictionary<TSource>(
        Dictionary<Guid, string> dictionary,
        IReadOnlyList<TSource>? source,
        Func<TSource, Info?> infoSelector
    )
    {
        // A null list from the gateway adds nothing.
        if (source is null) return;

        foreach (var item in source)
        {
            var info = infoSelector(item);
            if (info is not null)
            {
                // Name and Description are joined by a space and trimmed. For example, Name "Door"
                // with an empty Description gives "Door", and both empty give "", which
                // DetermineUnitName later skips as blank. A repeated Guid is ignored.
                dictionary.TryAdd(info.ObjectGuid, (info.Name + " " + info.Description).Trim());
            }
        }
    }

    /// <summary>
    /// Walks the nodes depth-first. Each node is yielded with the given parentUid, and its children
    /// are then walked with the new unit's Uid as their parent.
    /// </summary>
    private async IAsyncEnumerable<(string parentUid, IUnit unit)> ProcessElementNodesAsync(
        RootNode<IStreletzGateway> root,
        IEnumerable<ElementNode> elementNodes,
        string parentUid,
        InitialData initialData,
        Func<string, string, string, ISettings, ValueTask<IUnit>> unitConstructor,
        [EnumeratorCancellation] CancellationToken token)
    {
        foreach (var elementNode in elementNodes)
        {
            // Cancellation ends the stream quietly at the next node instead of throwing.
            if (token.IsCancellationRequested)
            {
                yield break;
            }

            var internalType = elementNode.GetInternalType();
            
            // Skipping a node here also drops its whole subtree, because its children are never
            // visited.
            if (string.IsNullOrEmpty(internalType))
            {
                _logger.LogWarning(DriverConst.LogId, "Skipping ElementNode with ID {NodeId} due to missing internalType mapping for NodeType {NodeType}", elementNode.Id,
                    elementNode.NodeType);
                continue;
            }

            // Handle AX_STRELETZ nodes by processing children without creating units
            if (internalType == "AX_STRELETZ")
            {
                // The children inherit the current parentUid, so they appear directly under this
                // node's own parent.
                await foreach (var (childParentUid, childUnit) in ProcessElementNodesAsync(
                                   root,
                                   elementNode.Children,
                                   parentUid,
                                   initialData,
                                   unitConstructor,
                                   token))
                {
                    yield return (childParentUid, childUnit);
                }

                continue;
            }

            // Create settings with optional fields
            var settings = elementNode.OptionalFields.CreateSettings();
            // The node Id is written into the settings under "strelezid" after the optional fields
            // have been copied in.
            settings.Set("strelezid", elementNode.Id.ToString());

            // Simplified name determination logic
            var unitName = DetermineUnitName(elementNode, initialData);

            IUnit? unit;
            try
            {
                unit = await unitConstructor(parentUid, internalType, unitName, settings);
            }
            catch (Exception ex)
            {
                _logger.LogError(
                    DriverConst.LogId,
                    ex,
                    "Failed to create unit for NodeId={NodeId}, NodeType={NodeType}, InternalType={InternalType}",
                    elementNode.Id,
                    elementNode.NodeType,
                    internalType
                );
                // Rethrowing after logging the node details ends the entire download, including
                // the stream already handed to the consumer.
                throw;
            }

            // A null result skips the node together with its subtree, because its children would
            // need this unit's Uid as their parent.
            if (unit is null)
            {
                _logger.LogError(
                    DriverConst.LogId,
                    "Factory failed to create unit for internalType: {InternalType}, Node ID: {NodeId}",
                    internalType,
                    elementNode.Id
                );
                continue;
            }

            yield return (parentUid, unit);

            await foreach (var (childParentUid, childUnit) in ProcessElementNodesAsync(
                               root,
                               elementNode.Children,
                               unit.Uid,
                               initialData,
                               unitConstructor,
                               token))
            {
                yield return (childParentUid, childUnit);
            }
        }
    }

    /// <summary>
    /// Tries three sources in turn. For example, if there is no non-blank name for the Id and no
    /// "Description" field, a NodeType found in the type map yields that type's description;
    /// otherwise the name is "Unknown".
    /// </summary>
    private string DetermineUnitName(ElementNode elementNode, InitialData initialData)
    {
        // First try to get name from the names dictionary
        if (initialData.Names.TryGetValue(elementNode.Id, out var name) && !string.IsNullOrWhiteSpace(name))
        {
            return name;
        }

        // Then try to get from OptionalFields["Description"]
        if (elementNode.OptionalFields.TryGetValue("Description", out var description))
        {
            // Once a "Description" key exists, the type map is never consulted. A null value falls
            // back to the NodeTypeEnum text and then to "Unknown".
            return description?.ToString() ?? elementNode.NodeTypeEnum?.ToString() ?? "Unknown";
        }

        // Finally fall back to type description
        return initialData.TypesDictionary.TryGetValue(elementNode.NodeType, out var modelName)
            ? modelName
            : "Unknown";
    }
}
