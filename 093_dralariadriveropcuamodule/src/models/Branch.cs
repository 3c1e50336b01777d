using dralaria.driver.opc.ua.module.extensions;
using dralaria.driver.opc.ua.module.interfaces;
using dralaria.lib.driver.abstraction;
using dralaria.primitives.consts;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.service.interfaces;
using Opc.Ua;

namespace dralaria.driver.opc.ua.module.models
{
    /// <summary>
    /// This class represent a branch of the tree structure received as
    /// all units to be served at any time are each leaf of the tree 
    /// structure and each parent node creates a branch.
    /// What is received in the UnitsStructureRequest message is the
    /// root node and all its nodes.
    /// </summary>
    public class Branch
    {
        /// <summary>
        /// The parent node of the branch
        /// </summary>
        /// <value>The parent node of the branch
        /// </value>
        public INode ParentNode { get; set; }

        /// <summary>
        /// A List of child nodes of the branch
        /// </summary>
        /// <value>List of child nodes of the branch</value>
        public List<INode> ChildNodes { get; set; }


        /// <summary>
        /// Creates the branch which will be used to create a unit for a node
        /// in the whole nodes structure of the UnitsStructureRequest.UnitsStructure. 
        ///
        /// This branch is the parent node of their childs nodes. It has on 
        /// childs nodes and a list of childs nodes.
        /// </summary>
        public Branch(
            INode parentNode,
            List<INode>? childNodes = null)
        {
            ParentNode = parentNode;
            // A null child list becomes an empty list so later loops and filtering never have to
            // test for null.
            ChildNodes = childNodes ?? [];
        }

        /// <summary>
        /// This method create an Ixraren Unit for a node and add the childs nodes
        /// created with the same method.
        /// </summary>
        /// <param name="root">root node</param>
        /// <param name="unitFactory">unit factory</param>
        /// <param name="uidGenerator">generator of the unique ids of the units</param>
        /// <returns>The root node created</returns>
        public IUnit? GetUnit(
            RootNode<IOpcUaApi> root,
            IFactory unitFactory,
            IUidGenerator<IUnit> uidGenerator)
        {
            // The parent node becomes a unit under the root; if that fails, no child is created
            // and the whole branch yields null.
            var newParent = createUnit(root, ParentNode, unitFactory, uidGenerator);
            if (newParent is null)
            {
                return null;
            }
            // Only direct children are turned into units, each attached to the new parent, so a
            // branch builds a tree of at most two levels.
            foreach (var child in ChildNodes)
            {
                var unit = createUnit(newParent, child, unitFactory, uidGenerator);
                if (unit is not null)
                {
                    newParent.AddChild(unit);
                }
            }
            return newParent;
        }

        /// <summary>
        /// Method to check a match of the node with the filter
        /// </summary>
        /// <param name="filters">List of filters to apply</param>
        /// <returns>Boolean indicate that the match with the filter</returns>
        public bool CheckUsingFilter(List<string> filters)
        {
            // Children are removed from ChildNodes while walking, so the loop runs over a copy to
            // avoid invalidating the enumerator.
            var iterableChilds = new List<INode>(ChildNodes); // Iterate over a copy. Can not modify type values
            foreach (var node in iterableChilds)
            {
                // A child stays if its display name contains any of the filters.
                var isFiltered = filters.Any(f => node.DisplayName.Text.Contains(f));
                if (!isFiltered)
                {
                    ChildNodes.Remove(node);
                }
            }
            
            // A branch survives when at least one child matched or the parent's own display name
            // matches; a parent that matches keeps the branch even with all children removed.
            // Matching is ordinal and case-sensitive substring search, and an empty filter list
            // removes every child and returns false.
            if (ChildNodes.Count == 0 && ! filters.Any(f => ParentNode.DisplayName.Text.Contains(f)))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Checks whether the parent node or any child node has the given id.
        /// </summary>
        /// <param name="nodeId">The id of the node to look for.</param>
        /// <returns>True if the node belongs to the branch.</returns>
        public bool Contains(ExpandedNodeId nodeId)
        {
            // Equality uses the node id only, so two nodes with different display names but the
            // same id count as the same node.
            if(ParentNode.NodeId.Equals(nodeId))
            {
                return true;
            }
            foreach (var child in ChildNodes)
            {
                if (child.NodeId.Equals(nodeId))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Creates an IxrarenUnit to handle the requests of the Ixraren server.
        /// </summary>
        /// <param name="parent">The parent unit of the unit to create.</param>
        /// <param name="sourceNode">A INode type coming from an OPC UA structure.</param>
        /// <param name="unitFactory">The factory used to create the unit.</param>
        /// <param name="uidGenerator">A method to generate the unique id of the unit.</param>
        /// <returns>The created IxrarenUnit node.</returns>
        private static IUnit createUnit(
            IUnit parent,
            INode sourceNode,
            IFactory unitFactory,
            IUidGenerator<IUnit> uidGenerator
        )
        {
            var settings = unitFactory.CreateSettings(sourceNode.GetSettings());
            var internalType = sourceNode.GetIxrarenType();
            // Unlike the factory, the unit type here comes from the node class, not from the
            // internal type string; any class not listed falls back to Unknown.
            var unitType = sourceNode.NodeClass switch
            {
                NodeClass.Object => UnitType.Object,
                NodeClass.Variable => UnitType.Variable,
                NodeClass.Method => UnitType.Method,
                NodeClass.View => UnitType.Undefined,
                NodeClass.ObjectType => UnitType.Undefined,
                NodeClass.DataType => UnitType.Undefined,
                NodeClass.VariableType => UnitType.Undefined,
                NodeClass.ReferenceType => UnitType.Undefined,
                NodeClass.Unspecified => UnitType.Undefined,
                _ => UnitType.Undefined,
            };

            // The uid is derived from the parent's uid and the internal type, so sibling nodes of
            // the same type rely on the generator to keep their ids distinct.
            var uid = uidGenerator.CreateId(parent.Uid, internalType, parent);

            // Create the IxrarenUnit using the units factory provided by RM
            return unitFactory.CreateUnit(
                uid, internalType, sourceNode.DisplayName.Text, unitType, settings);
        }
    }
}
