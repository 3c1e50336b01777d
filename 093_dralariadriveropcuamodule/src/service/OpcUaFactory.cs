using dralaria.lib.driver.abstraction;
using dralaria.primitives.consts;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.opc.ua.module.service
{
    /// <summary>
    /// The unit factory implementation for all the OPC UA units.
    /// </summary>
    public class OpcUaFactory : UnitFactory<OpcUaFactory>
    {
        /// <summary>
        /// The Brand property must correspond to the brand property of the
        /// units supported by this factory. Together with other properties,
        /// this will allow RM to decide which UnitFactory is suited to handle
        /// the units of a structure request.
        /// </summary>
        public override string Brand => "Generic-protocols";

        /// <summary>
        /// The Model property must correspond to the model property of the
        /// units supported by this factory. Together with other properties,
        /// this will allow RM to decide which UnitFactory is suited to handle
        /// the units of a structure request.
        /// </summary>
        public override string Model => "OPC-UA";

        /// <summary>
        /// The Version property must correspond to the appropriate version
        /// of the units supported by this factory. Together with other
        /// properties, this will allow RM to decide which UnitFactory is
        /// suited to handle the units of a structure request.
        /// </summary>
        public override string Version => "1.0.0";

        /// <summary>
        /// The value of this property is identical to that of the
        /// <see cref="UnitFactory{T}.ServiceOwner"/> property for all units provided by this factory. It will
        /// usually take the form of a UID, but is not a UID, because is not
        /// provided by a Resource Manager. It is thought of as an encoded 
        /// string label.
        /// The first C# token is the name of the Service Owner , while all the
        /// remaining C# tokens are the names of the StateMachines comprising 
        /// the Service Owner state.
        /// </summary>
        public override string ServiceOwner => "AX_OPC_UA_SERVER";

        /// <summary>
        /// Initializes an instance of the OpcUaFactory class.
        /// </summary>
        /// <param name="logger">The logger of the ILogger interface type used
        /// to log serviceable events.</param>
        /// <param name="stringLocalizer">The stringLocalizer of the
        /// IStringLocalizer<OpcUaFactory> interface type.</param>
        /// <remarks>
        /// By convention, all Drivers and Services will require an 
        /// ILogger<T> implementation in their constructor, where <T> is the
        /// concrete type (not the interface). All classes implementing drivers
        /// and services must define a ILogger object that log the serviceable
        /// events.
        /// 
        /// Also by convention, each ILogger object is configured in the
        /// program.cs and appsettings.json (or its environment-specific variants)
        /// files of the driver.
        /// </remarks>
        public OpcUaFactory(ILogger<OpcUaFactory> logger,
                             IStringLocalizer<OpcUaFactory> stringLocalizer) :
            base(logger, stringLocalizer)
        { }

        /// <summary>
        /// Creates a new unit based on the parameters received.
        /// </summary>
        /// <param name="uid">A full qualified unique identifier.</param>
        /// <param name="internalType">A string indicating the type of unit it
        /// is.</param>
        /// <param name="name">A friendly name for the unit.</param>
        /// <param name="settings">Any additional settings that may be
        /// needed.</param>
        /// <returns>A Unit with all the loaded fields.</returns>
        /// <exception cref="InvalidOperationException">Gets raised if the
        /// internalType argument has no match in the factory.</exception>
        public override IUnit CreateUnit(
            string uid,
            string internalType,
            string name,
            ISettings settings) 
        {
            // Logged before the switch so that an unmatched internal type still leaves a trace of
            // the uid and type that caused the exception.
            Logger.LogDebug("Create {uid} with type {internalType}", uid, internalType);

            // The internal type string alone picks the unit type; several strings share one unit
            // type, so two numeric and plain variables both become Variable units while keeping
            // their own internal type. Server maps to Node, and every type-level node class falls
            // back to Unknown.
            return internalType switch
            {
                "AX_OPC_UA_SERVER"
                    => new IxrarenUnit(uid, internalType, name, UnitType.Root, settings),
                "AX_OPC_UA_OBJECT" 
                    => new IxrarenUnit(uid, internalType, name, UnitType.Object, settings),
                "AX_OPC_UA_VARIABLE" 
                    => new IxrarenUnit(uid, internalType, name, UnitType.Variable, settings),
                "AX_OPC_UA_NUMERIC_VARIABLE"
                    => new IxrarenUnit(uid, internalType, name, UnitType.Variable, settings),
                "AX_OPC_UA_METHOD" 
                    => new IxrarenUnit(uid, internalType, name, UnitType.Method, settings),
                "AX_OPC_UA_VIEW" 
                    => new IxrarenUnit(uid, internalType, name, UnitType.Undefined, settings),
                "AX_OPC_UA_OBJECT_TYPE" 
                    => new IxrarenUnit(uid, internalType, name, UnitType.Undefined, settings),
                "AX_OPC_UA_VARIABLE_TYPE" 
                    => new IxrarenUnit(uid, internalType, name, UnitType.Undefined, settings),
                "AX_OPC_UA_REFERENCE_TYPE" 
                    => new IxrarenUnit(uid, internalType, name, UnitType.Undefined, settings),
                "AX_OPC_UA_DATA_TYPE" 
                    => new IxrarenUnit(uid, internalType, name, UnitType.Undefined, settings),
                "AX_OPC_UA_UNSPECIFIED" 
                    => new IxrarenUnit(uid, internalType, name, UnitType.Undefined, settings),

                _ =>  throw new InvalidOperationException("Bad tree structure"),
            };
        }
    }
}
