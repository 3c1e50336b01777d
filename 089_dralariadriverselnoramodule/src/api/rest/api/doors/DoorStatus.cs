using dralaria.driver.selnora.module.api.rest.enums;
using dralaria.driver.selnora.module.api.Realtime.Enums;
using System;
using System.Runtime.Serialization;

namespace dralaria.driver.selnora.module.api.rest.api.doors
{
    /// <summary>
    /// Contains the current status of this door
    /// </summary>
    [DataContract]
    public record DoorStatus
    {

        /// <summary>
        /// Category of the status
        /// </summary>
        /// <value>Category of the status</value>
        [DataMember(Name = "Category")]
        public string Category { get; set; }

        /// <summary>
        /// Status ID of the requested door
        /// </summary>
        /// <value>Status ID of the requested door</value>
        [DataMember(Name = "StatusId")]
        public string StatusId { get; set; }

        /// <summary>
        /// Position of the door
        /// </summary>
        /// <value>Position of the door</value>
        [DataMember(Name = "Position")]
        public DoorState Position { get; set; }

        /// <summary>
        /// Locked or Unlocked
        /// </summary>
        /// <value>Locked or Unlocked</value>
        [DataMember(Name = "Lock")]
        public LockState Lock { get; set; }

        /// <summary>
        /// Time zone
        /// </summary>
        /// <value>Time zone</value>
        [DataMember(Name = "TimeZone")]
        public DoorTimeZoneMode TimeZone { get; set; }

        /// <summary>
        /// Door Override
        /// </summary>
        /// <value>Door Override</value>
        [DataMember(Name = "Override")]
        public OverrideType Override { get; set; }

        /// <summary>
        /// Door Autoopener  status
        /// </summary>
        /// <value>Door Autoopener  status</value>
        [DataMember(Name = "AutoOpener")]
        public string AutoOpener { get; set; }

        /// <summary>
        /// Door REX status
        /// </summary>
        /// <value>Door REX status</value>
        [DataMember(Name = "REX")]
        public string REX { get; set; }

        /// <summary>
        /// Door motion sensor status
        /// </summary>
        /// <value>Door motion sensor status</value>
        [DataMember(Name = "Motion")]
        public string Motion { get; set; }

        /// <summary>
        /// Door opener REXstatus
        /// </summary>
        /// <value>Door opener REXstatus</value>
        [DataMember(Name = "OpenerREX")]
        public string OpenerREX { get; set; }

        /// <summary>
        /// Door opener RTE status
        /// </summary>
        /// <value>Door opener RTE status</value>
        [DataMember(Name = "OpenerRTE")]
        public string OpenerRTE { get; set; }

        /// <summary>
        /// Door crisis level
        /// </summary>
        /// <value>Door crisis level</value>
        [DataMember(Name = "CrisisLevel")]
        public string CrisisLevel { get; set; }

        /// <summary>
        /// Mantrap status
        /// </summary>
        /// <value>Mantrap status</value>
        [DataMember(Name = "Mantrap")]
        public string Mantrap { get; set; }

        /// <summary>
        /// Armed status of the door
        /// </summary>
        /// <value>Armed status of the door</value>
        [DataMember(Name = "Armed")]
        public string Armed { get; set; }

        /// <summary>
        /// Connection status
        /// </summary>
        /// <value>Connection status</value>
        [DataMember(Name = "Connection")]
        public string Connection { get; set; }

        /// <summary>
        /// Tamper status
        /// </summary>
        /// <value>Tamper status</value>
        [DataMember(Name = "Tamper")]
        public string Tamper { get; set; }

        /// <summary>
        /// Battery status
        /// </summary>
        /// <value>Battery status</value>
        [DataMember(Name = "Battery")]
        public string Battery { get; set; }

        /// <summary>
        /// Signal strength
        /// </summary>
        /// <value>Signal strength</value>
        [DataMember(Name = "Signal")]
        public string Signal { get; set; }

        /// <summary>
        /// Entity type
        /// </summary>
        /// <value>Entity type</value>
        [DataMember(Name = "EntityType")]
        public string EntityType { get; set; }

        /// <summary>
        /// Entity ID
        /// </summary>
        /// <value>Entity ID</value>
        [DataMember(Name = "EntityId")]
        public int EntityId { get; set; }

        /// <summary>
        /// The last updated date
        /// </summary>
        /// <value>The last updated date</value>
        [DataMember(Name = "LastUpdated")]
        public DateTime? LastUpdated { get; set; }

        /// <summary>
        /// The first updated date
        /// </summary>
        /// <value>The first updated date</value>
        [DataMember(Name = "FirstUpdate")]
        public DateTime? FirstUpdate { get; set; }
    }
}
