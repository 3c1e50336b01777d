/*
 * XML model of the system configuration reply. It holds flat lists of lines, networks and devices
 * (with their sub-devices), sub-devices grouped per network, common settings and the next command
 * number. Each node type derives from SysObjBase and overrides APIAddr and InternalType, which
 * ConfigurationExtensions.CreateUnit copies into driver units. Sub-device types map DevType to
 * type strings: device sub-devices throw on an unknown type, while network sub-devices log it and
 * return an empty string.
 */
using System.Diagnostics;
using System.Xml.Serialization;

namespace dralaria.driver.elsys.module.api.models;

public sealed class SysConfigResponse
{
    [XmlElement]
    public bool Result;
    [XmlElement]
    public int NextCmdNo;
    [XmlArrayItem("Line")]
    public List<Line> Lines = [];
    [XmlArrayItem("MBNet")]
    public List<MBNet> MBNets = [];
    [XmlArrayItem("Device")]
    public List<Device> Devices = [];
    /// <summary>
    /// Items of this list are named MBNet in the XML, the same item name that MBNets uses. Each
    /// one, however, is a SubMBNet holding the sub-devices of one network.
    /// </summary>
    [XmlArrayItem("MBNet")]
    public List<SubMBNet> MNSubDevices = [];
    [XmlElement]
    public CommonSettings Settings = new CommonSettings();

    public class CommonSettings
    {
        [XmlElement]
        public int CardSize;
        [XmlElement]
        public int ExchangeMode;
    }

    public class MBNet : SysObjBase
    {
        [XmlElement]
        public string IPAddr = "";
        [XmlElement]
        public string SubnetMask = "";

        [XmlElement]
        public MBNetTypes MBNetType;
        [XmlElement]
        public int MNAddr;
        [XmlElement]
        public int Version;
        [XmlElement]
        public bool TranslateILocks;
        [XmlElement]
        public bool ExchangeEnabled;

        public override int APIAddr => MNAddr;
        public override string InternalType => "AX_ELSYS2_KSK";
    }

    public class Line : SysObjBase
    {
        [XmlElement]
        public bool RS485;
        [XmlElement]
        public bool ForceAPB;
        [XmlElement]
        public bool NoCheckAPB;
        [XmlElement]
        public byte MasterMNAddr;
        [XmlElement]
        public byte ExchangeMNAddr;
        [XmlElement]
        public bool ExchangeEnabled;
        [XmlElement]
        public int BaudRate;
        [XmlElement]
        public bool Multimaster;
        [XmlElement]
        public byte NGAddr;
        /// <summary>
        /// Maps to the ExtendedSettings element, which holds the line's timing and error-limit
        /// values.
        /// </summary>
        [XmlElement("ExtendedSettings")]
        public ExtendedSettings Settings = new ExtendedSettings();

        public class ExtendedSettings
        {
            [XmlElement]
            public int TransmissionDelay;
            [XmlElement]
            public int ReadInterval;
            [XmlElement]
            public int ResponseTimeout;
            [XmlElement]
            public int MaxErrorCount;
        }

        /// <summary>
        /// An RS485 line is addressed by NGAddr, any other line by its master network address. For
        /// RS485 true, NGAddr 3 and MasterMNAddr 1, the result is 3.
        /// </summary>
        public override int APIAddr => RS485 ? NGAddr : MasterMNAddr;
        public override string InternalType => "AX_ELSYS2_CTRL_GROUP";
    }

    public class Device : SysObjBase
    {
        [XmlElement]
        public string IPAddr = "";
        [XmlElement]
        public string SubnetMask = "";

        [XmlElement]
        public byte CUAddr;
        [XmlElement]
        public MBTypes MBType;
        [XmlElement]
        public int LineID;
        [XmlElement]
        public bool ExchangeEnabled;
        [XmlElement]
        public ushort Version;
        [XmlElement]
        public ushort EVersion;
        [XmlElement]
        public bool GlobalAPBUsed;
        [XmlElement]
        public bool LocalAPBUsed;
        [XmlElement]
        public bool NightReset;
        [XmlElement]
        public bool UseTMAPB;
        [XmlElement]
        public ushort TMAPBTime;
        [XmlArrayItem("SubDevice")]
        public List<SubDevice> SubDevices = [];

        public override int APIAddr => CUAddr;
        public override string InternalType => "AX_ELSYS2_DEV";

        public class SubDevice : SysObjBase
        {
            /// <summary>
            /// Private, so the XML serializer ignores it. It stays Door until UpdateDoorType is
            /// called, and it only matters for readers attached to a door.
            /// </summary>
            DevTypes _doorDevType = DevTypes.Door;

            [XmlElement]
            public DevTypes DevType;
            [XmlElement]
            public ushort Addr;
            [XmlElement]
            public bool IsGroup;
            [XmlElement]
            public byte ParentDoor;
            [XmlElement]
            public int ParentDoorID;
            [XmlElement]
            public bool ReaderRole;
            [XmlElement]
            public bool UseCardRetentionEvent;
            [XmlElement]
            public bool UseMNOPS;
            [XmlElement]
            public ZoneTypes ZoneType;

            public override int APIAddr => Addr;

            /// <summary>
            /// Unless this is called with the parent door's DevType before InternalType is read, a
            /// reader with a nonzero ParentDoor is typed as a door reader.
            /// </summary>
            public void UpdateDoorType(DevTypes doorDevType) => _doorDevType = doorDevType;

            /// <summary>
            /// Turnstiles and gates count as doors, along with Door itself.
            /// </summary>
            public bool IsDoor => DevType is DevTypes.Door or DevTypes.TurnStile or DevTypes.Gate;

            /// <summary>
            /// Outputs split on IsGroup. Readers split on ParentDoor: 0 means a standalone reader,
            /// and any other value picks a reader type from the stored door type, which throws
            /// unless it is Door, TurnStile or Gate. Any other DevType, such as PartGroup, throws.
            /// </summary>
            public override string InternalType => DevType switch
            {
                DevTypes.Door => "AX_ELSYS2_DEV_DOOR",
                DevTypes.TurnStile => "AX_ELSYS2_DEV_TURN",
                DevTypes.Gate => "AX_ELSYS2_DEV_GATE",
                DevTypes.Part => "AX_ELSYS2_DEV_PART",
                DevTypes.Out => IsGroup ? "AX_ELSYS2_DEV_OUT_GROUP" : "AX_ELSYS2_DEV_OUT",

                DevTypes.Zone => "AX_ELSYS2_DEV_IN",
                DevTypes.Reader =>
                    ParentDoor == 0 ?
                    "AX_ELSYS2_DEV_RDR"
                    :
                    _doorDevType switch
                    {
                        DevTypes.Door => "AX_ELSYS2_DEV_DOOR_RDR",
                        DevTypes.TurnStile => "AX_ELSYS2_DEV_TURN_RDR",
                        DevTypes.Gate => "AX_ELSYS2_DEV_GATE_RDR",
                        _ => throw new InvalidOperationException("Unknown DevCoreType"),
                    },

                _ => throw new InvalidOperationException("Unknown DevType"),
            };
        }
    }

    public sealed class SubMBNet
    {
        /// <summary>
        /// ID of the network whose sub-devices follow.
        /// </summary>
        [XmlElement]
        public int MBNetID;
        [XmlArrayItem("SubDevice")]
        public List<MBSubDevice> SubDevices = [];

        public sealed class MBSubDevice : SysObjBase
        {
            [XmlElement]
            public DevTypes DevType;
            [XmlElement]
            public ushort Addr;

            public override int APIAddr => Addr;

            /// <summary>
            /// Network-level sub-devices map only the three kinds of part.
            /// </summary>
            public override string InternalType
            {
                get
                {
                    switch (DevType)
                    {
                        case DevTypes.Part:
                            return "AX_ELSYS2_GLOBAL_PART";
                        case DevTypes.PartGroup:
                            return "AX_ELSYS2_GROUP_PART";
                        case DevTypes.MNLocalPart:
                            return "AX_ELSYS2_LOCAL_PART";
                        default:
                            // An unknown type is traced with its name and numeric value, then
                            // returns an empty string instead of throwing, so unit creation goes
                            // on with a blank type.
                            Trace.WriteLine(
                                $"elsys2 dbg: MBSubDevice unexpected DevType: {DevType}({DevType:D})");
                            return string.Empty;
                    }
                }
            }
        }
    }
}
