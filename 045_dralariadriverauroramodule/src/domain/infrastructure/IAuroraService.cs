using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace dralaria.driver.aurora.module.domain.infrastructure
{
    /// <summary>
    /// Typed interface for accessing Aurora service. 
    /// dralaria modules use typed service interface internaly.
    /// Module needs different service for each device type.
    /// </summary>
    public interface IAuroraService : System.IDisposable
    {              
        /// <summary>
        /// After all aurora nodes are initialized and loaded into cache, this method is called to make connection to the accoress control unit.
        /// </summary>
        ValueTask Initialize(CancellationToken token);
        
        /// <summary>
        /// The main loop of driverer. After connection to access control unit is established RunAsync takes the control over.
        /// </summary>
        ValueTask RunAsync(CancellationToken token);
      
        /// <summary>
        /// GetTopologyAsync is async fundamental method that returns top level structure of all communicated devices and its hierarchy. This method is called between loading devices from persistent 
        /// repository and persisting devices into persistent repository.
        /// </summary>
        ValueTask<IAuroraNode> GetTopologyAsync(CancellationToken token);

        /// <summary>
        /// Takes the door control unit, not a door; use DoorAction for a single door. Returns the
        /// result as a message instead of throwing, so callers should inspect it.
        /// </summary>
        ValueTask<IMessage> DoorControlUnitAction(IAuroraUnit doorControlUnit, IAction action, CancellationToken token);

        /// <summary>
        /// Applies the given action to one door unit and returns the outcome as a message.
        /// </summary>
        ValueTask<IMessage> DoorAction(IAuroraUnit doorUnit, IAction action, CancellationToken token);

        /// <summary>
        /// Returns the door to the behaviour set by its schedule, dropping any manual state left by
        /// an earlier DoorAction.
        /// </summary>
        ValueTask<IMessage> DoorRevertToSheduleSetting(IAuroraUnit doorUnit, IAction action, CancellationToken token);
    }


    /// <summary>
    /// Aurora unit represents any unit in Aurora space that uses Aurora's object <c>Item</c>. 
    /// Aurora node is keyed by an unique ID (<c>AuroraId</c>)
    /// Monitor point = AXUnit.Id
    /// Point = AXUnit.Parent.Id
    /// </summary>
    public interface IAuroraUnit : IUnit
    {
        /// <summary>
        /// Keys the unit in the Aurora space; nodes and units are matched through this value, so it
        /// must stay stable across topology reads.
        /// </summary>
        System.Guid AuroraId { get; }
    }

    /// <summary>
    /// Represents a tree node for Aurora object.
    /// </summary>
    public interface IAuroraNode
    {
        /// <summary>
        /// Typed node value.
        /// </summary>
        object Value { get; }

        /// <summary>
        /// List of nodes for this node
        /// </summary>
        IReadOnlyList<IAuroraNode> ChildNodes { get; }


        /// <summary>
        /// Creates a typed child node holding the value. The node's ChildNodes list is read-only,
        /// so the tree is built through this method.
        /// </summary>
        IAuroraNode<T> CreateChild<T>(T nodeValue);


    }


    /// <summary>
    /// Represents a typed tree node for Aurora object.
    /// </summary>
    public interface IAuroraNode<T> : IAuroraNode
    {
        /// <summary>
        /// Node value. 
        /// </summary>
        new T Value { get; }
    }

}
