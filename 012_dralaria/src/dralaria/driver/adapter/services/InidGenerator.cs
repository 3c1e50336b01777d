/*
 * Generates child ids for tree nodes by appending a sequence number to the parent's CoreId. It
 * picks the unit factory whose AsmName equals the node's assembly name and asks it which type
 * should parent the requested type. It then resolves the parent node and numbers the new child one
 * above the highest numeric suffix among the parent's direct children of that type. The async and
 * synchronous entry points share this logic, and the synchronous one blocks on the factory call.
 */
#pragma warning disable CS4014,CS0162

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using dralaria.primitives.service.interfaces;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.adapter.services;

public class InidGenerator : IUidGenerator<SharpUtils.TreeBase>
{
    /// <summary>
    /// A new GUID per instance, used only to tag trace lines.
    /// </summary>
    public Guid ServiceUid { get; } = Guid.NewGuid();

    private readonly ILogger _logger;
    private readonly IEnumerable<IUnitFactory> _tops;


    public string ServiceType   => "IdGenerator";
    public string ServiceOwner  => "IntIdGen";
    public string AsmName => throw new NotSupportedException();

    public InidGenerator(ILogger<InidGenerator> logger, IEnumerable<IUnitFactory> topologies)
    {
        _logger = logger;
        _tops = topologies;        
    }

    private string getNewId(string parentId, List<SharpUtils.TreeBase> allChildrenSameTypes)
    {
        // Parses the text after the last dot. An id with no dot is parsed whole, and a non-numeric
        // suffix counts as 0. Example: children 4.1, 4.3 and 4.x give 1, 3 and 0, so parent 4 gets
        // 4.4.
        var allIds = allChildrenSameTypes.Select(x => int.TryParse(x.CoreId.AsSpan(x.CoreId.LastIndexOf('.') + 1), out var rs) ? rs : 0);
        // With no children of that type, numbering starts at 1.
        if (!allIds.Any())
            return parentId + ".1";
        var newId = allIds.Max() + 1;
        _logger.LogTrace("|{ServiceUid}| Made next id: {parentId}.{newId}", ServiceUid, parentId, newId);
        return $"{parentId}.{newId}";
    }

    public async ValueTask<string> CreateIdAsync(string parentUid, string type, SharpUtils.TreeBase node)
    {
        _logger.LogTrace("|{ServiceUid}| Parent uid: {parentUid}, type: {type}, start unit: {rootUid} | {ixrarenID}", ServiceUid, parentUid, type, node.Uid, node.ModelUID);
        
        if (node is SharpUtils.TreeBase start)
        {
            var top = _tops.FirstOrDefault(x=>x.AsmName==node.GetType().Assembly.GetName().Name);
            // Throws if no unit factory is registered for the node's assembly.
            if(top ==null)
                throw new Exception("Topology of service is not found");
            string? expectedParentType = await top.GetParentType(type);

            // The start node is the parent only if its CoreId equals parentUid and its CoreType is
            // the expected parent type. Otherwise parentUid is looked up through GetNode from the
            // start node.
            var parent    = (start.CoreId == parentUid && start.CoreType ==expectedParentType) ? start : (SharpUtils.TreeBase)node.GetNode(parentUid);
            // Only children of the requested type are counted, so each type has its own sequence
            // under a parent.
            var sameTypes = parent.FindAllChildren<SharpUtils.TreeBase>(x => x.CoreType == type, false);
            return getNewId(parent.CoreId, sameTypes);
        }
        throw new NotSupportedException("node is not TreeBase and " + type + " is not Msg");
    }

    string IUidGenerator<SharpUtils.TreeBase>.CreateId(string parentUid, string type, SharpUtils.TreeBase node)
    {
        _logger.LogTrace("|{ServiceUid}| Parent uid: {parentUid}, type: {type}, start unit: {rootUid} | {ixrarenID}", ServiceUid, parentUid, type, node.Uid, node.ModelUID);
        
        if (node is SharpUtils.TreeBase start)
        {
            var top = _tops.FirstOrDefault(x=>x.AsmName==node.GetType().Assembly.GetName().Name);
            if(top ==null)
                throw new Exception("Topology of service is not found");
            // Blocks the calling thread until the factory's parent-type lookup completes.
            string? expectedParentType = top.GetParentType(type).GetAwaiter().GetResult();

            var parent    = (start.CoreId == parentUid && start.CoreType ==expectedParentType) ? start : (SharpUtils.TreeBase)node.GetNode(parentUid);
            var sameTypes = parent.FindAllChildren<SharpUtils.TreeBase>(x => x.CoreType == type, false);
            return getNewId(parent.CoreId, sameTypes);
        }
        throw new NotSupportedException("node is not TreeBase and " + type + " is not Msg");
    }
}
