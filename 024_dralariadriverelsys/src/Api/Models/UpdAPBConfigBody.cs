using System.Xml.Serialization;

namespace DralaRia.Driver.Elsys.Api.Models;

/// <summary>
/// <![CDATA[Message: UpdAPBConfigBody]]>
/// </summary>
public class UpdAPBConfigBody : RequestBody
{
    /// <summary>
    /// Request to update APB software configuration.
    /// </summary>
    /// <remarks>
    /// <![CDATA[Message: UpdAPBConfigParams]]>
    /// </remarks>
    [XmlElement]
    public UpdAPBConfigParams UpdAPBConfig;

    /// <summary>
    /// <![CDATA[Message: UpdAPBConfigParams]]>
    /// </summary>
    public UpdAPBConfigBody()
    {
        // Leaves APBSettings null; it must be set before a full config is sent.
        UpdAPBConfig = new();
    }

    /// <summary>
    /// <![CDATA[Message: UpdAPBConfigParams]]>
    /// </summary>
    public UpdAPBConfigBody(int cmdNo, int cmdCount, Guid apbConfigGuid)
    {
        // CmdNo and CmdCount number parts of a multi-request upload, e.g. part 2 of 3; APBSettings
        // is still unset.
        UpdAPBConfig = new()
        {
            CmdNo = cmdNo,
            CmdCount = cmdCount,
            APBConfigGUID = apbConfigGuid,
        };
    }

    /// <summary>
    /// <![CDATA[Message: APBZone]]>
    /// </summary>
    public class APBZone
    {
        /// <summary>
        /// Zone ID. Range - 1..32
        /// </summary>
        [XmlElement]
        public int ZoneID;

        /// <summary>
        /// Zone name.
        /// </summary>
        [XmlElement]
        public string Name;

        /// <summary>
        /// Global zone number.
        /// </summary>
        [XmlElement]
        public byte GlobalIndex;
    }

    /// <summary>
    /// <![CDATA[Message: APBDoor]]>
    /// </summary>
    public class APBDoor
    {
        /// <summary>
        /// Door ID (RVM concentrator ID). Range - 1..64
        /// </summary>
        [XmlElement]
        public int ID;

        /// <summary>
        /// Exit zone ID (input of RVM concentrator).
        /// If this parameter is 0, this input is balanced the scheme NO terminal.
        /// </summary>
        [XmlElement]
        public int ExitZone;

        /// <summary>
        /// Input zone ID. The parameters analogical ExitZone
        /// </summary>
        [XmlElement]
        public int InputZone;
    }

    /// <summary>
    /// <![CDATA[Message: APBSettingsParams]]>
    /// </summary>
    public class APBSettingsParams
    {
        /// <summary>
        /// <![CDATA[Message: APBZone]]>
        /// </summary>
        [XmlElement]
        public List<APBZone> APBZones;

        /// <summary>
        /// <![CDATA[Message: APBDoor]]>
        /// </summary>
        [XmlElement]
        public List<APBDoor> APBDoors;
    }

    /// <summary>
    /// <![CDATA[Message: UpdAPBConfigParams]]>
    /// </summary>
    public class UpdAPBConfigParams
    {
        /// <summary>
        /// Request number.
        /// </summary>
        [XmlElement]
        public int CmdNo;

        /// <summary>
        /// Requests count.
        /// </summary>
        [XmlElement]
        public int CmdCount;

        /// <summary>
        /// GUID APB configuration.
        /// </summary>
        [XmlElement]
        public Guid APBConfigGUID;

        /// <summary>
        /// <![CDATA[Message: APBSettingsParams]]>
        /// </summary>
        [XmlElement]
        public APBSettingsParams APBSettings;
    }
}
