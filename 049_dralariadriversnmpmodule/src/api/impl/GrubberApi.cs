/*
 * Builds a configuration tree by walking an SNMP agent's OID subtree and naming each returned
 * variable from loaded MIB symbols. DownloadConfiguration can load MIBs through a cached loader
 * and index their symbols by OID. It then picks a starting OID, streams the walk as ConfigNode
 * results, and finally emits nodes for custom-directory symbols the walk did not report. A failure
 * in MIB loading or in the walk is yielded as a failed result and ends the sequence. Node names
 * come from getDetailedSymbolOId, which resolves an OID to its detailed form, and getNodeName,
 * which trims that form.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using dralaria.driver.snmp.module.api.interfaces;
using dralaria.driver.snmp.module.api.models;
using dralaria.driver.snmp.module.consts;
using dralaria.driver.snmp.module.interfaces;
using dralaria.driver.snmp.module.utils;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.service.interfaces;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using MibbleSharp;
using MibbleSharp.Snmp;
using MibbleSharp.Value;
using Lextm.SharpSnmpLib;
using Lextm.SharpSnmpLib.Messaging;
using dralaria.lib.driver.abstraction;

namespace dralaria.driver.snmp.module.api.impl;

internal sealed class GrubberApi : IGrubberApi
{
    private readonly RootNode<ISession> _root;
    private readonly ISnmpApi _api;
    private readonly IStringLocalizer _localizer;
    private readonly IOptions<SnmpOptions> _options;
    private readonly ICache _cache;
    private readonly ILogger _logger;

    /// <summary>
    /// Bundled MIBs live under the application's base directory; loadMibs reads its "iana" and
    /// "ietf" subfolders.
    /// </summary>
    private static string MIBS_PATH => Path.Combine(AppContext.BaseDirectory, "data", "mibs");

    public GrubberApi(
        ISnmpApi api,
        RootNode<ISession> root,
        ICache cache,
        IOptions<SnmpOptions> options,
        IStringLocalizer localizer,
        ILogger logger)
    {
        this._root = root;
        this._api = api;
        this._cache = cache;
        this._logger = logger;
        this._localizer = localizer;
        this._options = options;
    }

    public async IAsyncEnumerable<IApiResult<ConfigNode>> DownloadConfiguration(IUnit unit,
        RootSettings rootSettings,
        [System.Runtime.CompilerServices.EnumeratorCancellation] CancellationToken token)
    {
        // symbols indexes every loaded symbol by instance OID, while variables holds only
        // custom-directory symbols. Walked OIDs are removed from variables, so whatever remains is
        // emitted after the walk. Both stay empty when LoadMibs is off.
        IDictionary<string, MibValueSymbol> symbols = new Dictionary<string, MibValueSymbol>();
        IDictionary<string, MibValueSymbol> variables = new Dictionary<string, MibValueSymbol>();

        var downloadConfigSettings = rootSettings.DownloadConfigSettings;

        if (downloadConfigSettings.LoadMibs)
        {
            var loadedMibs = loadMibs(rootSettings);
            // If any MIB fails, every failure is yielded and the walk never starts.
            if (loadedMibs.Any(x => !x.Success))
            {
                foreach (var file in loadedMibs.Where(x => !x.Success))
                    yield return new ApiResult<ConfigNode>(default, file);
                yield break;
            }
            else
            {
                var mibs = loadedMibs.Select(x => x.Result).ToList();
                symbols = this.getMibSymbols(mibs);

                if (!string.IsNullOrWhiteSpace(downloadConfigSettings.MibDirectory))
                {
                    // Selection is a substring match on each MIB's file path against the
                    // configured directory string.
                    var untrustedMibs = mibs.Where(x => x.File.Contains(downloadConfigSettings.MibDirectory));
                    variables = this.getMibSymbols(untrustedMibs);
                }
            }
        }

        var connectionSettings = rootSettings.ConnectionSettings;
        var api = _api.GetCommandApi(connectionSettings.Version);
        var oid = new ObjectIdentifier(downloadConfigSettings.Seed);

        // The start OID is the unit's own OID, else the last known node under the seed when
        // resuming, else the seed itself.
        if (unit is IVariableUnit variableUnit)
        {
            oid = new ObjectIdentifier(variableUnit.OId);
        }
        else if (downloadConfigSettings.ResumeFromLast)
        {
            var nodes = _root.GetNodes().OfType<IVariableUnit>().ToList();
            // A node qualifies if it equals the seed or starts with the seed plus a dot. With seed
            // 1.3.6.1.2, node 1.3.6.1.2.1 qualifies but 1.3.6.1.20 does not. Ordering uses the
            // components parsed as integers, with non-numeric parts treated as 0.
            var lastNode = nodes
                .Where(x => x.OId == oid.ToString() || x.OId.StartsWith(oid.ToString() + ".", StringComparison.Ordinal))
                .OrderBy(x => x.OId.Split('.').Select(e => int.TryParse(e, out var result) ? result : 0), new ComparerExtension<int>())
                .LastOrDefault();
            if (lastNode == null)
            {
                // The fallback takes the last of all known variable nodes by plain string order,
                // even outside the seed subtree.
                lastNode = nodes.OrderBy(x => x.OId).LastOrDefault();
            }
            if (lastNode != null)
            {
                oid = new ObjectIdentifier(lastNode.OId);
            }
        }

        var results = api.Walk(rootSettings, oid, WalkMode.WithinSubtree, token);

        await foreach (var item in results)
        {
            if (!item.Success)
            {
                _logger.LogError(Driver.LogId, "Failed to get variables: {0}", item);
                yield return new ApiResult<ConfigNode>(default, item);
                yield break;
            }

            var variable = item.Result;
            // Removing the walked OID keeps this variable from being emitted a second time as a
            // leftover symbol.
            variables.Remove(variable.Id.ToString());
            var node = createVariableNode(symbols, variable);
            yield return new ApiResult<ConfigNode>(node);
        }

        // Leftover symbols are named the same way as walked variables, falling back to the raw key
        // when no detailed OID is found.
        var missedSymbols = variables.Select(x =>
        {
            var oId = getDetailedSymbolOId(x.Key, symbols, x.Value);
            var nodeName = string.IsNullOrEmpty(oId) ? x.Key : getNodeName(oId);
            return ModelExtension.CreateNode(x.Value, nodeName, oId);
        });
        foreach (var symbol in missedSymbols) 
        {
            yield return new ApiResult<ConfigNode>(symbol);
        }
    }

    private IDictionary<string, MibValueSymbol> getMibSymbols(IEnumerable<Mib> mibs) 
    {
        var values = new Dictionary<string, MibValueSymbol>();
        // A scalar's instance OID ends in .0, so scalars are keyed with ".0" appended. For
        // example, a scalar at 1.3.6.1.2.1.1.1 gets the key 1.3.6.1.2.1.1.1.0 and matches the
        // walked variable's Id.
        foreach (var symbol in mibs.SelectMany(x => x.Symbols).OfType<MibValueSymbol>().GroupBy(x => x.IsScalar ? $"{x.Value}.0": x.Value.ToString()))
        {
            // Within a key, a symbol whose SNMP type has a non-blank description is preferred;
            // otherwise the first one is used.
            var valueSymbol = symbol.FirstOrDefault(x => x.Type is SnmpObjectType snmp && !string.IsNullOrWhiteSpace(snmp.Description), symbol.First());
            var key = symbol.Key;
            // Null keys are skipped.
            if (key != null && !values.TryAdd(key, valueSymbol))
            {
                _logger.LogWarning(Driver.LogId, "An item with the same key has already been added. Key: {0}. Conflict MIBs: {1}, {2}", key, valueSymbol.Mib.Name, values[key].Mib.Name);
            }
        }
        return values;
    }

    private ICollection<IApiResult<Mib>> loadMibs(RootSettings rootSettings)
    {
        // The loader is created once under a fixed cache key, with the bundled directories added
        // at creation, and later calls reuse it.
        var loader = _cache.Get<MibLoader>("SNMP/Generic-protocols/loader", () => 
        {
            var loader = new MibLoader();
            loader.AddDir(Path.Combine(MIBS_PATH, "iana"));
            loader.AddDir(Path.Combine(MIBS_PATH, "ietf"));
            return loader;
        });

        if (Directory.Exists(rootSettings.DownloadConfigSettings.MibDirectory))
        {
            loader.AddDir(rootSettings.DownloadConfigSettings.MibDirectory);
            _logger.LogDebug(Driver.LogId, "Trying to load default and custom MIBs");
        }
        else
        {
            _logger.LogDebug(Driver.LogId, "Trying to load default MIBs");
        }

        // Every file in every loader directory becomes a candidate, so one result is produced per
        // file.
        var fileList = loader.Dirs.SelectMany(dir => Directory.GetFiles(dir)).ToList();
        var results = new List<IApiResult<Mib>>(fileList.Count);
        foreach (var item in fileList)
        {
            if (!File.Exists(item))
            {
                _logger.LogWarning(Driver.LogId, "File '{0}' not found", item);
                results.Add(new ApiResult<Mib>(null, false, "File '" + item + "' not found", -1));
                continue;
            }

            try
            {
                var name = Path.GetFileNameWithoutExtension(item);
                // Modules are loaded by file name without extension. A module the loader already
                // holds as loaded is reused instead of being parsed again.
                var oldMib = loader.GetMib(name);
                if (oldMib != null && oldMib.Loaded)
                {
                    results.Add(new ApiResult<Mib>(oldMib));
                    continue;
                }
                var mib = loader.Load(name);

                // Any warning, not only an error, marks the module as failed. Its log entries are
                // written and it is reported as unsuccessful.
                if (mib.Log.ErrorCount == 0 && mib.Log.WarningCount == 0)
                {
                    _logger.LogTrace(Driver.LogId, "{0} MIB module has been loaded", mib.Name);
                    results.Add(new ApiResult<Mib>(mib));
                }
                else
                {
                    _logger.LogEntries(mib.Log.Entries, mib.Name);
                    results.Add(new ApiResult<Mib>(null, false, "Failed to load '" + mib.Name + "' MIB module", -1));
                }
            }
            catch (MibLoaderException ex)
            {
                // Loader exceptions carry their own log, which is written alongside the error; any
                // other exception is reported with just its message.
                _logger.LogError(Driver.LogId, ex, "Failed to load MIB. Filename: {mib}", item);

                _logger.LogEntries(ex.Log.Entries, item);
                results.Add(new ApiResult<Mib>(null, false, ex.Message, -1));
            }
            catch (Exception ex)
            {
                _logger.LogError(Driver.LogId, ex, "Failed to load MIB. Filename: {mib}", item);
                results.Add(new ApiResult<Mib>(null, false, ex.Message, -1));
            }
        }

        return results;
    }

    private ConfigNode createVariableNode(IDictionary<string, MibValueSymbol> symbols, Variable variable)
    {
        var oId = variable.Id.ToString();
        symbols.TryGetValue(oId, out var valueSymbol);

        // The name comes from the detailed OID; when none can be resolved, the raw numeric OID is
        // used as the name.
        var nodeOId = getDetailedSymbolOId(oId, symbols, valueSymbol);
        var nodeName = string.IsNullOrEmpty(nodeOId) ? oId : getNodeName(nodeOId);
        return ModelExtension.CreateNode(variable, nodeName, nodeOId, valueSymbol);
    }

    /// <summary>
    /// A non-numeric last component loses its "(n)" suffix, so "sysDescr(1)" becomes "sysDescr".
    /// Otherwise the trailing run of numeric components is kept: "a.ifDescr(2).3" gives "3", and
    /// "a.b(1).2.5" gives "2.5".
    /// </summary>
    private string getNodeName(string detailedOid)
    {
        var parts = detailedOid.Split('.');
        var lastItem = parts[parts.Length - 1];
        if (!int.TryParse(lastItem, out int _))
        {
            var index = lastItem.LastIndexOf('(');
            if (index < 0)
                return lastItem;
            return lastItem.Substring(0, index);
        }

        var nodeId = new StringBuilder();
        foreach (var part in parts.Reverse())
        {
            if (!int.TryParse(part, out int id))
            {
                break;
            }

            if (nodeId.Length > 0)
            {
                nodeId.Insert(0, '.');
            }

            nodeId.Insert(0, id);
        }

        return nodeId.ToString();
    }

    private string? getDetailedSymbolOId(string xOid, IDictionary<string, MibValueSymbol> symbols, MibValueSymbol? valueSymbol)
    {
        // A symbol whose value is an OID supplies its detailed string directly.
        if (valueSymbol?.Value is ObjectIdentifierValue objValue)
        {
            return objValue.ToDetailString;
        }

        var oIds = new List<string>(symbols.Keys);

        // Without a symbol, the longest key that prefixes xOid is chosen. For xOid
        // 1.3.6.1.2.1.2.2.1.2.3 and key 1.3.6.1.2.1.2.2.1.2, the result is that key's detailed
        // string plus ".3".
        var firstMatch = oIds.FirstOrDefault(x => oidContains(xOid, x));
        if (firstMatch != null)
        {
            var oId = oIds.Aggregate(firstMatch, (acc, x) => oidContains(xOid, x) && x.Length > acc.Length ? x : acc);
            if (symbols[oId].Value is ObjectIdentifierValue objId)
            {
                return objId.ToDetailString + xOid.Replace(objId.ToString(), "");
            }
        }

        // No matching key, or a match whose value is not an OID, yields null, and the callers fall
        // back to the raw OID.
        _logger.LogWarning(Driver.LogId, "Failed to get variable name. Oid: {0}", xOid);

        return null;
    }

    private bool oidContains(string oid, string other)
    {
        var nextChar = oid.Replace(other, string.Empty).FirstOrDefault();
        return nextChar == 0 || nextChar == '.';
    }
}
