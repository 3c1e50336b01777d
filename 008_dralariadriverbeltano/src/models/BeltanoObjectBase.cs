/*
 * Models the nodes of a driver object tree as records, each with a fixed type string, an id and an
 * optional name reported by the server. Two factories on the base record pick the concrete record.
 * One works from a stored unit and switches on the unit's type string. The other works from a gRPC
 * driver info message and switches on the type read from it. ToSettings flattens a record into a
 * dictionary whose keys the unit-based constructors read back, so both sides must use the same key
 * names. Display names prefer the server name and otherwise fall back to a localized default from
 * each subclass.
 */
using dralaria.driver.beltano.module.extensions;
using dralaria.primitives.poco.interfaces;
using Microsoft.Extensions.Localization;


namespace dralaria.driver.beltano.models
{
	/// <summary>
	/// Root of the object records; every concrete node derives from it through the controller or
	/// group bases below, or directly.
	/// </summary>
	public abstract record BeltanoObjectBase
	{
        /// <summary>
        /// Each override returns a constant that matches the case label Create switches on for that
        /// record.
        /// </summary>
        public abstract string InternalType { get; }
        public BeltanoId Id { get; private set; }

        /// <summary>
        /// Stays empty rather than null when the server sent nothing; GetName treats empty as "no
        /// name".
        /// </summary>
        protected string NameFromServer { get; private set; }

        protected BeltanoObjectBase(BeltanoId id)
		{
            this.Id = id;
            this.NameFromServer = string.Empty;
        }

        /// <summary>
        /// A null message and a message whose Val is null both leave the name as an empty string.
        /// </summary>
        protected BeltanoObjectBase(grpc.common.Uuid uuid, grpc.common.NullableString nameFromServer)
        {
            this.Id = new BeltanoId(uuid);
            if (nameFromServer == null)
            {
                this.NameFromServer = string.Empty;
                return;
            }
            this.NameFromServer = nameFromServer.Val ?? string.Empty;
        }

        protected BeltanoObjectBase(IUnit unit)
        {
            // Reads the same two keys that ToSettings writes, so a record saved and reloaded keeps
            // its id and server name.
            this.Id = new BeltanoId(unit.Settings.Get<string>("param_uuid"));
            this.NameFromServer=unit.Settings.Get<string>("param_name_from_server");
        }

        /// <summary>
        /// Unknown type strings fall through to BeltanoObjectUnresolved instead of throwing. The
        /// group records are built without the unit and take their fixed ids, so any name stored in
        /// the unit's settings is not carried over.
        /// </summary>
        public static BeltanoObjectBase Create(IUnit unit)
        {
            switch (unit.InternalType)
            {
                case "AX_BELTANO":
                    return new RusbuardObjectRoot(unit);
                case "AX_BELTANO_NET":
                    return new BeltanoObjectNet(unit);
                case "AX_BELTANO_SERVER":
                    return new BeltanoObjectServer(unit);
                case "AX_BELTANO_LAN_CONTROLLERS_GROUP":
                    return new BeltanoObjectLanControllersGroup();
                case "AX_BELTANO_VIRTUAL_CONTROLLERS_GROUP":
                    return new BeltanoObjectVirtualControllersGroup();
                case "AX_BELTANO_LAN_CONVERTERS_GROUP":
                    return new BeltanoObjectLanConvertersGroup();
                case "AX_BELTANO_FACETERMINALS_GROUP":
                    return new BeltanoObjectFaceTerminalsGroup();
                case "AX_BELTANO_KEYS_GROUP":
                    return new BeltanoObjectKeysGroup();
                case "AX_BELTANO_LAN_CONTROLLER":
                    return new BeltanoObjectLanController(unit);
                case "AX_BELTANO_LAN_CONVERTER":
                    return new BeltanoObjectLanConverter(unit);
                case "AX_BELTANO_CAN_CONTROLLER":
                    return new BeltanoObjectCanController(unit);
                case "AX_BELTANO_VIRTUAL_CONTROLLER":
                    return new BeltanoObjectVirtualController(unit);
                case "AX_BELTANO_DOOR":
                    return new BeltanoObjectDoor(unit);
                case "AX_BELTANO_FACETERMINAL":
                    return new BeltanoObjectFaceTerminal(unit);
                default:
                    return new BeltanoObjectUnresolved(unit);
            }
        }

        /// <summary>
        /// Covers a different set of types than the unit factory: there are no net, server or group
        /// cases, and tourniquet and key appear only here. An explicit unresolved type and any
        /// unknown type both produce BeltanoObjectUnresolved.
        /// </summary>
        public static BeltanoObjectBase Create(grpc.common.LDriverFullInfo driverInfo)
        {
            string driverType = driverInfo.GetInternalType();
            switch (driverType)
            {
                case "AX_BELTANO_LAN_CONVERTER":
                    return new BeltanoObjectLanConverter(driverInfo);
                case "AX_BELTANO_LAN_CONTROLLER":
                    return new BeltanoObjectLanController(driverInfo);
                case "AX_BELTANO_CAN_CONTROLLER":
                    return new BeltanoObjectCanController(driverInfo);
                case "AX_BELTANO_VIRTUAL_CONTROLLER":
                    return new BeltanoObjectVirtualController(driverInfo);
                case "AX_BELTANO_DOOR":
                    return new BeltanoObjectDoor(driverInfo);
                case "AX_BELTANO_UNRESOLVED":
                    return new BeltanoObjectUnresolved(driverInfo);
                case "AX_BELTANO_TOURNIQUET":
                    return new BeltanoObjectTourniquet(driverInfo);
                case "AX_BELTANO_FACETERMINAL":
                    return new BeltanoObjectFaceTerminal(driverInfo);
                case "AX_BELTANO_KEY":
                    return new BeltanoObjectKey(driverInfo);
                default:
                    return new BeltanoObjectUnresolved(driverInfo);
            }
        }

        /// <summary>
        /// Nets and servers arrive as their own message types, so they bypass the driver-type
        /// switch.
        /// </summary>
        public static BeltanoObjectNet CreateNet(grpc.common.LNetInfo netInfo)
        {
            return new BeltanoObjectNet(netInfo);
        }

        public static BeltanoObjectServer CreateServer(grpc.common.LServerInfo serverInfo)
        {
            return new BeltanoObjectServer(serverInfo);
        }

        /// <summary>
        /// Builds a new dictionary on every call; overrides call this first and then add their own
        /// keys to the result.
        /// </summary>
        public virtual Dictionary<string, object> ToSettings()
        {
            return new Dictionary<string, object>
                {
                    { "param_uuid", this.Id.ToString() },
                    { "param_name_from_server", this.NameFromServer }
                };
        }

        /// <summary>
        /// A whitespace-only server name counts as missing, so a name of "  " yields the localized
        /// default.
        /// </summary>
        public string GetName(IStringLocalizer localizer)
        {
            if (!string.IsNullOrWhiteSpace(this.NameFromServer))
            {
                return this.NameFromServer;
            }
            return getDefaultName(localizer);
        }

        protected abstract string getDefaultName(IStringLocalizer localizer);
	}


    /// <summary>
    /// Shared base for controller records; it adds no members and only forwards the three ways of
    /// setting id and name.
    /// </summary>
    public abstract record BeltanoObjectControllerBase : BeltanoObjectBase
    {
        protected BeltanoObjectControllerBase(BeltanoId id)
            : base(id)
        {
        }

        protected BeltanoObjectControllerBase(grpc.common.Uuid uuid, grpc.common.NullableString nameFromServer)
            : base(uuid, nameFromServer)
        {
        }

        protected BeltanoObjectControllerBase(IUnit unit)
            : base(unit)
        {
        }
    }

    /// <summary>
    /// Offers only the id constructor because groups are fixed tree nodes with preset ids and no
    /// server name.
    /// </summary>
    public abstract record BeltanoObjectGroupBase : BeltanoObjectBase
    {
        protected BeltanoObjectGroupBase(BeltanoId id)
            : base(id)
        {
        }
    }

    public record BeltanoObjectCanController : BeltanoObjectControllerBase
    {
        public string SID { get; private set; }

        public int BusAddress { get; private set; }

        public string? HardwareType { get; private set; }

        public override string InternalType
        {
            get { return "AX_BELTANO_CAN_CONTROLLER"; }
        }

        public BeltanoObjectCanController(grpc.common.LDriverFullInfo driverInfo)
            : base(driverInfo.Id, driverInfo.Name)
        {
            // A missing or non-numeric SID fails TryParse and falls to the "Unknown" branch.
            if (int.TryParse(driverInfo.GetPropertyByName("SID"), out int nSID))
            {
                // Takes the low 24 bits as three bytes, from high to low, each as two hex digits
                // joined by colons. For 1193046 (0x123456) the shifts of 16, 8 and 0 give 12, 34
                // and 56, so the result is "12:34:56". Any bits above bit 23 are dropped.
                SID = string.Join(":", Enumerable.Range(0, 3).Select(i => ((nSID >> (16 - i * 8)) & 0xFF).ToString("X2")));
            }
            else
            {
                // Uses the same fallback text as the unit constructor's default, so both creation
                // paths agree.
                SID = "Unknown";
            }

            if (!int.TryParse(driverInfo.GetPropertyByName("BusAddress"), out int nBusAddress))
            {
                // -1 marks an unknown bus address; the unit constructor uses the same default.
                nBusAddress = -1;
            }
            BusAddress = nBusAddress;
            
            HardwareType = driverInfo.GetPropertyByName("ControllerHardwareType");
        }

        public BeltanoObjectCanController(IUnit unit)
            : base(unit)
        {
            // Defaults apply when a unit was saved without these keys. They mirror the fallbacks
            // in the driver-info constructor, except that hardware type falls back to an empty
            // string here.
            SID = unit.Settings.Get<string>("param_sid", "Unknown");
            BusAddress = unit.Settings.Get<int>("param_bus_address", -1);
            HardwareType = unit.Settings.Get<string>("param_controller_hardware_type", string.Empty);
        }

        protected override string getDefaultName(IStringLocalizer localizer)
        {
            return localizer[@"object_can_controller"];
        }

        /// <summary>
        /// Writes the three keys that the unit constructor reads; HardwareType is stored as-is and
        /// may be null.
        /// </summary>
        public override Dictionary<string, object> ToSettings()
        {
            Dictionary<string, object> result = base.ToSettings();
            result["param_sid"] = this.SID;
            result["param_bus_address"] = this.BusAddress;
            result["param_controller_hardware_type"] = this.HardwareType;
            return result;
        }
    }

    /// <summary>
    /// State object for CAN controllers; all constructors defer to BeltanoState and only the extra
    /// state codes are added here.
    /// </summary>
    public class BeltanoCanControllerState : BeltanoState
    {
        public BeltanoCanControllerState(grpc.common.LDriverFullInfo driver)
            : base(driver)
        {
        }

        public BeltanoCanControllerState(grpc.common.LDriverFullInfo driver, string stateId)
            : base(driver, stateId)
        {
        }

        public BeltanoCanControllerState(IUnit unit)
            : base(unit)
        {
        }

        public BeltanoCanControllerState(IUnit unit, string stateId)
            : base(unit, stateId)
        {
        }

        /// <summary>
        /// Returns the tamper code first and then the accumulator code, each derived from one named
        /// driver property.
        /// </summary>
        protected override string[] getAdditionalStates(grpc.common.LDriverFullInfo driverInfo)
        {
            return new[]
            {
                getTamperState(driverInfo.GetPropertyByName("Tamper")),
                getAccumulator(driverInfo.GetPropertyByName("Accumulator"))
            };
        }

        private string getTamperState(string value)
        {
            // Only the exact text "Alert" raises the tamper alarm; any other value, including a
            // missing property, reads as normal.
            switch (value)
            {
                case "Alert":
                    return "STATE_TAMPER_ALARM";
                default:
                    return "STATE_TAMPER_NORM";
            }
        }

        private string getAccumulator(string value)
        {
            // The opposite default from tamper: only the exact text "Norm" is normal, so a missing
            // or unexpected value reports an accumulator alarm.
            switch (value)
            {
                case "Norm":
                    return "STATE_ACCUMULATOR_NORM";
                default:
                    return "STATE_ACCUMULATOR_ALARM";
            }
        }
    }

    public record BeltanoObjectLanController : BeltanoObjectControllerBase
    {
        public override string InternalType 
        {
            get { return "AX_BELTANO_LAN_CONTROLLER"; }
        }

        /// <summary>
        /// Keeps only id and server name from the driver info; no extra properties are read.
        /// </summary>
        public BeltanoObjectLanController(grpc.common.LDriverFullInfo driverInfo)
            : base(driverInfo.Id, driverInfo.Name)
        {
        }

        public BeltanoObjectLanController(IUnit unit)
            : base(unit)
        {
        }

        protected override string getDefaultName(IStringLocalizer localizer)
        {
            return localizer[@"object_lan_controller"];
        }
    }

    public record BeltanoObjectVirtualController : BeltanoObjectControllerBase
    {
        public override string InternalType
        {
            get { return "AX_BELTANO_VIRTUAL_CONTROLLER"; }
        }

        /// <summary>
        /// Like the LAN controller, reads only id and name from the driver info.
        /// </summary>
        public BeltanoObjectVirtualController(grpc.common.LDriverFullInfo driverInfo)
            : base(driverInfo.Id, driverInfo.Name)
        {
        }

        public BeltanoObjectVirtualController(IUnit unit)
            : base(unit)
        {
        }

        protected override string getDefaultName(IStringLocalizer localizer)
        {
            return localizer[@"object_virtual_controller"];
        }
    }

    public record BeltanoObjectLanControllersGroup : BeltanoObjectGroupBase
    {
        public override string InternalType
        {
            get { return "AX_BELTANO_LAN_CONTROLLERS_GROUP"; }
        }

        /// <summary>
        /// Uses a fixed group id and an empty server name, so GetName always returns the localized
        /// default for this group.
        /// </summary>
        public BeltanoObjectLanControllersGroup()
            : base(BeltanoId.LanControllersGroup)
        {
        }

        protected override string getDefaultName(IStringLocalizer localizer)
        {
            return localizer[@"object_lan_controllers_group"];
        }
    }

    public record BeltanoObjectLanConvertersGroup : BeltanoObjectGroupBase
    {
        public override string InternalType
        {
            get { return "AX_BELTANO_LAN_CONVERTERS_GROUP"; }
        }

        /// <summary>
        /// The type string says "converters" but the id and localization key use the shorter
        /// ConvertersGroup and object_converters_group.
        /// </summary>
        public BeltanoObjectLanConvertersGroup()
            : base(BeltanoId.ConvertersGroup)
        {
        }

        protected override string getDefaultName(IStringLocalizer localizer)
        {
            return localizer[@"object_converters_group"];
        }
    }

    public record BeltanoObjectVirtualControllersGroup : BeltanoObjectGroupBase
    {
        public override string InternalType
        {
            get { return "AX_BELTANO_VIRTUAL_CONTROLLERS_GROUP"; }
        }

        public BeltanoObjectVirtualControllersGroup()
            : base(BeltanoId.VirtualControllersGroup)
        {
        }

        protected override string getDefaultName(IStringLocalizer localizer)
        {
            return localizer[@"object_virtual_controllers_group"];
        }
    }

    public record BeltanoObjectFaceTerminalsGroup : BeltanoObjectGroupBase
    {
        public override string InternalType
        {
            get { return "AX_BELTANO_FACETERMINALS_GROUP"; }
        }

        /// <summary>
        /// Fixed id and no server name, as with the other groups; the display name comes only from
        /// the localizer.
        /// </summary>
        public BeltanoObjectFaceTerminalsGroup()
            : base(BeltanoId.FaceTerminalsGroup)
        {
        }

        protected override string getDefaultName(IStringLocalizer localizer)
        {
            return localizer[@"object_face_terminals_group"];
        }
    }

    public record BeltanoObjectKeysGroup : BeltanoObjectGroupBase
    {
        public override string InternalType
        {
            get { return "AX_BELTANO_KEYS_GROUP"; }
        }

        /// <summary>
        /// Fixed id; the unit factory creates this group, while individual keys come only from the
        /// driver-info factory.
        /// </summary>
        public BeltanoObjectKeysGroup()
            : base(BeltanoId.KeysGroup)
        {
        }

        protected override string getDefaultName(IStringLocalizer localizer)
        {
            return localizer[@"object_keys_group"];
        }
    }
}
