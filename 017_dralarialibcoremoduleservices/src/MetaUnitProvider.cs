/*
 * Serves a device metadata tree produced by the unit factory registered for one assembly, and
 * answers lookups over it. Every public method goes through getDevice, which asks the shared cache
 * for the tree under a per-culture key and passes load as the producer for that key. Lookups walk
 * the tree depth-first from the root, checking a node before its children, and return the first
 * match; misses end in a CoreException.
 */
using dralaria.boilerplate.common.localization;
using dralaria.primitives.dto.meta;
using dralaria.primitives.server.exceptions;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using System.Text.Json;
using dralaria.primitives.service.interfaces;

namespace dralaria.lib.core.module.services;

/// <summary>
/// Takes the assembly name from T, so T's assembly must have a name and a matching unit factory.
/// </summary>
internal class MetaUnitProvider<T>(
    ILogger<MetaUnitProvider<T>> logger,
    IStringLocalizer<T> stringLocalizer,
    ICache cache,
    IEnumerable<IUnitFactory> factories) : 
    MetaUnitProvider(typeof(T).Assembly.GetName().Name!, logger, stringLocalizer, cache,factories),IMetaProvider<T>;

/// <summary>
/// Device trees are loaded through the matching unit factory and cached under
/// "&lt;AsmName&gt;/&lt;culture&gt;/configuration".
/// </summary>
internal class MetaUnitProvider : IMetaProvider
{
    private readonly ILogger _logger;
    private readonly ICache _cache;

    private IUnitFactory _factory;

    internal string AsmName { get; }


    protected IStringLocalizer _localizer { get; }
    private readonly JsonSerializerOptions _options;

    public MetaUnitProvider(
        string asmName,
        ILogger logger,
        IStringLocalizer stringLocalizer,
        ICache cache,
        IEnumerable<IUnitFactory> factories)
    {
        AsmName = asmName;
        _localizer = stringLocalizer;
        _logger = logger;
        _options = new JsonSerializerOptions()
        {
            Converters =
            {
                new JsonLocalizer(_localizer)
            }
        };
        _cache = cache;
        // First throws when no registered factory has this AsmName, so construction fails rather
        // than each later lookup.
        _factory = factories.First(x => x.AsmName == asmName);
    }


    public async ValueTask<MetaDevice> GetNode(CancellationToken token)
    {
        _logger.LogDebug("Load device description {AsmName}", AsmName);
        var tree = await GetTree(token);
        if (tree != null) return tree;
        throw new CoreException("Device isn't created");
    }

    public async ValueTask<Unit> GetHead(CancellationToken token)
    {
        _logger.LogDebug("Load head description {AsmName}", AsmName);
        var tree = await GetTree(token);
        // The with expression copies the root record with no children, so the cached tree keeps
        // its units.
        if (tree != null) return tree.Root with { Units = Array.Empty<Unit>() };
        throw new CoreException("Device isn't created");
    }

    public async ValueTask<Unit> GetNode(string internalType, CancellationToken token)
    {
        _logger.LogDebug("Load node description {AsmName}", AsmName);
        var tree = await GetTree(token);
        if (tree != null)
        {
            // An unknown internalType ends in the same CoreException as a missing tree.
            var node = Get(internalType, tree.Root ?? throw new Exception("Something is going wrong"));
            if (node != null) return node;
        }

        throw new CoreException("Device isn't created");
    }

    public async ValueTask<string> GetParentType(string internalType, CancellationToken token = new())
    {
        _logger.LogDebug("Load parent type {AsmName}", AsmName);
        var tree = await GetTree(token);

        // Finds the first node with a direct child of this type; for a child of the root, the
        // root's own type is returned.
        var node = Get(x => x.Units.Any(u => u.InternalType == internalType), tree.Root)
                   ?? throw new CoreException("Parent not found");

        return node.InternalType;
    }

    public async ValueTask<Unit[]> GetNodeFactories(string internalType, CancellationToken token = new())
    {
        _logger.LogDebug("Get factories {AsmName}", AsmName);
        var dev = await getDevice(token) ?? throw new CoreException("Device isn't created");

        // A type that is not found yields an empty array instead of an exception.
        var children = Get(internalType, dev.Root ?? throw new Exception("Something is going wrong"))?.Units;
        return children ?? Array.Empty<Unit>();
    }

    public async ValueTask<MetaDevice> GetTree(CancellationToken token)
    {
        _logger.LogDebug("Load node description {AsmName}", AsmName);
        return await getDevice(token) ?? throw new CoreException("Tree is broken");
    }

    private ValueTask<MetaDevice> getDevice(CancellationToken token)
    {
        // The tree holds strings localized for the current culture, so each culture has its own entry.
        var key = Path.Combine(AsmName, (_localizer as ResourceStringLocalizer)?.Culture.Name ?? "", "configuration");
        return _cache.Get(key, load, token);
    }

    private async ValueTask<MetaDevice> load(CancellationToken token) => await _factory.GetTree(token);

    /// <summary>
    /// Preorder search: for root A with children B and C, where B has child D, the order is A, B,
    /// D, C.
    /// </summary>
    internal static Unit? Get(string internalType, Unit obj)
    {
        if (obj.InternalType == internalType) return obj;

        foreach (var unit in obj.Units)
        {
            var found = Get(internalType, unit);
            if (found != null) return found;
        }

        return null;
    }
    internal static Unit? Get(Predicate<Unit> predicate, Unit obj)
    {
        if (predicate.Invoke(obj)) return obj;

        foreach (var unit in obj.Units)
        {
            var found = Get(predicate, unit);
            if (found != null) return found;
        }

        return null;
    }
}
