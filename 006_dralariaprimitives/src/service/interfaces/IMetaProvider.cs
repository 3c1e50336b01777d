using dralaria.primitives.dto.meta;
using System;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;


namespace dralaria.primitives.service.interfaces;


/// <summary>
/// Provide metadata about certain types. This is the same as <see cref="IUnitFactory"/>
/// </summary>
public interface IMetaProvider
{
    /// <summary>
    /// Get type's metadata
    /// </summary>
    /// <returns>The metadata</returns>
    public ValueTask<MetaDevice> GetNode(CancellationToken token);

    /// <summary>
    /// Get head node from metadata
    /// </summary>
    /// <returns>Head unit</returns>
    public ValueTask<Unit> GetHead(CancellationToken token);

    /// <summary>
    /// Get tree structure of the driver unit
    /// </summary>
    /// <returns>Tree structure</returns>
    public ValueTask<MetaDevice> GetTree(CancellationToken token);

    /// <summary>
    /// Get a specific unit from a pool of units
    /// </summary>
    /// <param name="internalType">A pattern unit type</param>
    /// <returns>A unit</returns>
    public ValueTask<Unit> GetNode(string internalType, CancellationToken token);

    /// <summary>
    /// Returns an array of units that can be produced by a unit with a specific type
    /// </summary>
    /// <param name="internalType">A type of a unit that is able to produce a bunch of units as children</param>
    /// <returns>An array of units</returns>
    public ValueTask<Unit[]> GetNodeFactories(string internalType, CancellationToken token = default);

    /// <summary>
    /// Returns parent type name of a node with a specific type
    /// </summary>
    /// <param name="objType">Type name</param>
    /// <returns>Parent type name</returns>
    public ValueTask<string> GetParentType(string objType, CancellationToken token = default);
}

/// <summary>
/// Meta provider of the assembly that holds T.
/// </summary>
public interface IMetaProvider<T> : IMetaProvider
{
}
