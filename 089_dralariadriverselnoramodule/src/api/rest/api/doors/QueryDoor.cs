using System.Text.Json.Serialization;
using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.selnora.module.api.rest.api.Doors;

/// <summary>
/// Record of one door as the web interface returns it. System.Text.Json matches names
/// case-sensitively by default, so each JsonPropertyName must match the server's spelling exactly.
/// A property absent from the payload keeps its initializer value: false, 0, null or empty.
/// </summary>
public record QueryDoor
{
    /// <summary>
    /// Allow the door to be included in Anti-Passback control
    /// </summary>
    [JsonPropertyName("EnableAPB")]
    public bool EnableAPB { get; set; }
    
    /// <summary>
    /// Has no summary. From the name, it reports user location under Anti-Passback, but the server
    /// defines its exact effect.
    /// </summary>
    [JsonPropertyName("APBReportUserLocation")]
    public bool APBReportUserLocation { get; set; }
    
    /// <summary>
    /// Override global site Anti-Passback settings
    /// </summary>
    [JsonPropertyName("OverrideSiteAPBSettings")]
    public bool OverrideSiteAPBSettings { get; set; }

    /// <summary>
    /// Always reset Anti-Passback status after a user has used a credential, regardless of door open or shut
    /// </summary>
    [JsonPropertyName("APBIgnoreDoorContact")]
    public bool APBIgnoreDoorContact { get; set; }

    /// <summary>
    /// Allow unexpected Anti-Passback patterns (DUMB Anti-Passback) to occur
    /// </summary>
    [JsonPropertyName("APBSoft")]
    public bool APBSoft { get; set; }

    /// <summary>
    /// The Anti-Passback monitoring groups exclude credentials that were issued a security level
    /// </summary>
    [JsonPropertyName("APBExcludeSecurity")]
    public bool APBExcludeSecurity { get; set; }

    /// <summary>
    /// The Anti-Passback monitoring groups exclude credentials that were issued a supervisor level
    /// </summary>
    [JsonPropertyName("APBExcludeSupervisor")]
    public bool APBExcludeSupervisor { get; set; }
    
    /// <summary>
    /// Specify how long a door will remain unlocked for after presenting a handicap valid credential, this feature requires that DoorOpen = true
    /// </summary>
    [JsonPropertyName("HandicapUnlockTime")]
    public int HandicapUnlockTime { get; set; }

    /// <summary>
    /// Specifies that the first card in a dual credential sequence must be a supervisor
    /// </summary>
    [JsonPropertyName("DualCredentialFirstCardMustBeSupervisor")]
    public bool DualCredentialFirstCardMustBeSupervisor { get; set; }

    /// <summary>
    /// Enables the 'door open' event on the SCU controlling this door, defaults to 'not sound'
    /// </summary>
    [JsonPropertyName("PlaySoundOnDoorOpen")]
    public bool PlaySoundOnDoorOpen { get; set; }

    /// <summary>
    /// Deselect to detach all Opening and Closing events for intruder alarm control
    /// </summary>
    [JsonPropertyName("ComplyWithAlarmControl")]
    public bool ComplyWithAlarmControl { get; set; }

    /// <summary>
    /// The aperio modules identifier (for an @IN), will not record the exact event on Z1, only that the Aperio has been presented a credential
    /// </summary>
    [JsonPropertyName("AperioAddress")]
    public object AperioAddress { get; set; } = null!;

    /// <summary>
    /// A dedicated Opener is being monitored for this door, this requires the IN command, allows you to configure a dedicated opener (cid#) for a device installed on the door for this alarm point
    /// </summary>
    [JsonPropertyName("HandicapOpenerExists")]
    public bool HandicapOpenerExists { get; set; }

    /// <summary>
    /// Do not allow the auto-opener to open the door when it has been unlocked with a credential unless the door enters a public mode
    /// </summary>
    [JsonPropertyName("AutoOpenerNotOpenedWithCard")]
    public bool AutoOpenerNotOpenedWithCard { get; set; }

    /// <summary>
    /// Do not unlock the door if its paired door is already unlocked
    /// </summary>
    [JsonPropertyName("DoNotUnlockIfPairedDoorOpen")]
    public bool DoNotUnlockIfPairedDoorOpen { get; set; }

    /// <summary>
    /// When the device connected to the REX points (Operator1), the auto-opener will open its paired door
    /// </summary>
    [JsonPropertyName("AutoOpenerOpenWithRex")]
    public bool AutoOpenerOpenWithRex { get; set; }
    
    /// <summary>
    /// When the device connected to the Motion sensor points (Tamper1/Operator2), the auto-opener will open its paired door
    /// </summary>
    [JsonPropertyName("AutoOpenerOpenWithMotion")]
    public bool AutoOpenerOpenWithMotion { get; set; }

    /// <summary>
    /// Do not unlock the door if the SCU or Remote Unit has an active and unacknowledged high alarm alert logged
    /// </summary>
    [JsonPropertyName("DoNotUnlockOnEmergencyAlarm")]
    public bool DoNotUnlockOnEmergencyAlarm { get; set; }
    
    /// <summary>
    /// Specify how long the door will stay locked for after presenting a credential marked 'Handicap'
    /// </summary>
    [JsonPropertyName("HandicapUnlockDelay")]
    public int HandicapUnlockDelay { get; set; }

    /// <summary>
    /// Allow the Anti-Passback time-out controller to consider the activity of this door when checking an Anti-Passback time-out interval
    /// </summary>
    [JsonPropertyName("EnableAPBTimeOut")]
    public bool EnableAPBTimeOut { get; set; }

    /// <summary>
    /// Specify the Anti-Passback time-out interval to check, can be used to require periodic screening of credentials transitting the Anti-Passback monitoring groups
    /// </summary>
    [JsonPropertyName("APBTimeOut")]
    public object APBTimeOut { get; set; } = null!;

    /// <summary>
    /// Do not turn on the power to the door power control points unless the door is being accessed
    /// </summary>
    [JsonPropertyName("SmartPowerControl")]
    public bool SmartPowerControl { get; set; }

    /// <summary>
    /// Specify how long the door remains unlocked for after presenting a valid credential or opening the door's REX (request-to-exit) device (the default is 10 seconds)
    /// </summary>
    [JsonPropertyName("REXUnlockTime")]
    public int REXUnlockTime { get; set; }

    /// <summary>
    /// Do not activate the Sensor1 point when the door is forced, and not due to a permitted access subsequent to an unauthorised request-to-exit
    /// </summary>
    [JsonPropertyName("SuppressMotionOnDoorOpen")]
    public bool SuppressMotionOnDoorOpen { get; set; }

    /// <summary>
    /// Has no summary. It pairs with HeldOpenPublicBuzzerTime, which applies while the door is open
    /// in a public mode.
    /// </summary>
    [JsonPropertyName("EnableHeldOpenInPublicMode")]
    public bool EnableHeldOpenInPublicMode { get; set; }

    /// <summary>
    /// When targeting a device which is no longer agile as a reader type (eg: CC750 / CC850), this will prevent sounding of the 'pre-warning'
    /// </summary>
    [JsonPropertyName("DisableHeldOpenPreWarning")]
    public bool DisableHeldOpenPreWarning { get; set; }

    /// <summary>
    /// Specify the length of the door held open 'pre alarm' buzz
    /// </summary>
    [JsonPropertyName("HeldOpenBuzzerTime")]
    public string HeldOpenBuzzerTime { get; set; } = null!;

    /// <summary>
    /// Specify the length of the door held open 'pre alarm' buzz when the door is open in a public mode
    /// </summary>
    [JsonPropertyName("HeldOpenPublicBuzzerTime")]
    public string HeldOpenPublicBuzzerTime { get; set; } = null!;

    /// <summary>
    /// Specify which time zone to use when holidays are detected, the holidays themselves are configured at the time zone or via the global time zone configuration, select the 'none' option to disable the holiday detection when it is unique to the door
    /// 
    /// The holiday time zone defined on a door is what is used to identify whether or not the door is open in public mode, a public mode is where the other time zone for the door does not define an active state
    /// 
    /// The use-cases of the holiday time zone extend further than required for simple doors, if using CVM then the SCUs tune the CVM motion detector on additional SCUs using the door's holiday time zone
    /// </summary>
    [JsonPropertyName("HolidayTimeZoneGroupId")]
    public int HolidayTimeZoneGroupId { get; set; }

    /// <summary>
    /// Specify which time zone should be used for controlling the threshold power usage management with at least one active session within a door's area group, to allow the threshold power usage time zone to be ignored by the specific door
    /// </summary>
    [JsonPropertyName("DoorTimeZoneId")]
    public int DoorTimeZoneId { get; set; }

    /// <summary>
    /// Inactive, use 'area inside' on readers instead
    /// </summary>
    [JsonPropertyName("InsideArea")]
    public object InsideArea { get; set; } = null!;

    /// <summary>
    /// Inactive, use 'area inside' on readers instead
    /// </summary>
    [JsonPropertyName("InsideAreaId")]
    public int InsideAreaId { get; set; }

    /// <summary>
    /// Inactive, use 'area outside' on readers instead
    /// </summary>
    [JsonPropertyName("OutsideArea")]
    public object OutsideArea { get; set; } = null!;

    /// <summary>
    /// Inactive, use 'area outside' on readers instead
    /// </summary>
    [JsonPropertyName("OutsideAreaId")]
    public int OutsideAreaId { get; set; }

    /// <summary>
    /// Revoke access to the door if the credential's access group level is less than the specified value
    /// </summary>
    [JsonPropertyName("SecurityLevelId")]
    public object SecurityLevelId { get; set; } = null!;

    /// <summary>
    /// Server-side door id. It is a non-nullable int, so a JSON null here fails deserialization,
    /// while a missing property quietly yields 0.
    /// </summary>
    [JsonPropertyName("Id")]
    public int Id { get; set; }

    /// <summary>
    /// Labelling the device to identify it at a glance
    /// </summary>
    [JsonPropertyName("Name")]
    public string Name { get; set; } = string.Empty;

    /// <summary>
    /// Typed as object, so a JSON string arrives as a JsonElement rather than a string, and JSON
    /// null leaves it null. Read it through JsonElement.ValueKind before using it as text.
    /// </summary>
    [JsonPropertyName("Description")]
    public object Description { get; set; }

    /// <summary>
    /// 0 = default priority, 9 = lowest priority
    /// </summary>
    [JsonPropertyName("Priority")]
    public int Priority { get; set; }

    /// <summary>
    /// Held as an untyped JsonElement or null, not a DateTime. A null value is the only case the
    /// type itself distinguishes, so any date parsing is up to the caller.
    /// </summary>
    [JsonPropertyName("DeletedOn")]
    public object DeletedOn { get; set; } = null!;

    /// <summary>
    /// The physical structure of a door; interlock pair -> accepts two credentials consecutive, portal -> accepts 1 credential, turnstyle -> accepts up to two credentialsconsecutive, mantrap pair -> accepts two credentials at once
    /// </summary>
    [JsonPropertyName("DoorType")]
    public string DoorType { get; set; } = null!;

    /// <summary>
    /// For doors with multiple pointsets, the index of the pointset
    /// </summary>
    [JsonPropertyName("IndexOnPanel")]
    public int IndexOnPanel { get; set; }

    /// <summary>
    /// Optionally configure if the door accepts forced entry without reporting a door forced open alarm alert
    /// </summary>
    [JsonPropertyName("DisableForcedOpen")]
    public bool DisableForcedOpen { get; set; }

    /// <summary>
    /// Optionally configure if the door ignores when the door being held open
    /// </summary>
    [JsonPropertyName("DisableHeldOpen")]
    public bool DisableHeldOpen { get; set; }

    /// <summary>
    /// Optionally disable local sounder when forced open alarm is alerted
    /// </summary>
    [JsonPropertyName("DisableForcedOpenBuzzer")]
    public bool DisableForcedOpenBuzzer { get; set; }

    /// <summary>
    /// Optionally stop the forced open alarm router being raised when the door is closed
    /// </summary>
    [JsonPropertyName("DisableForcedOpenBuzzerStoppedByDoorClose")]
    public bool DisableForcedOpenBuzzerStoppedByDoorClose { get; set; }

    /// <summary>
    /// Optionally disable local sounder when held open alarm is alerted
    /// </summary>
    [JsonPropertyName("DisableHeldOpenBuzzer")]
    public bool DisableHeldOpenBuzzer { get; set; }

    /// <summary>
    /// Optionally stop the held open alarm router being raised when the door is closed
    /// </summary>
    [JsonPropertyName("DisableHeldOpenBuzzerStoppedByDoorClose")]
    public bool DisableHeldOpenBuzzerStoppedByDoorClose { get; set; }

    /// <summary>
    /// Optionally configure how the door reacts to being triggered with a motion sensor. By asserting this configuration motion sensor isn't active, the door won't unlock
    /// </summary>
    [JsonPropertyName("DisableUnlockByMotion")]
    public bool DisableUnlockByMotion { get; set; }

    /// <summary>
    /// Optionally configure how the door reacts to being unlocked remotely, but having no involvement of the user. By asserting this configuration as active, the locking mechanism won't be reengaged at the end of the unlock period, until the door receives a closed state
    /// </summary>
    [JsonPropertyName("DisableLockAfterDoorOpen")]
    public bool DisableLockAfterDoorOpen { get; set; }

    /// <summary>
    /// The length of time in seconds before the door goes into held open state if held open beyond the time,
    /// </summary>
    [JsonPropertyName("AllowedHeldOpenTime")]
    public int AllowedHeldOpenTime { get; set; }

    /// <summary>
    /// Controls the delay before unlocking the door.
    /// </summary>
    [JsonPropertyName("UnlockDelay")]
    public int UnlockDelay { get; set; }

    /// <summary>
    /// Controls for how long the door is unlocked when a valid access event occurs.
    /// </summary>
    [JsonPropertyName("UnlockTime")]
    public int UnlockTime { get; set; }

    /// <summary>
    /// Controls how long should a request to exit is active, before it is considered expired after the request to exit event has been raised
    /// </summary>
    [JsonPropertyName("RexTimeout")]
    public int RexTimeout { get; set; }

    /// <summary>
    /// Optionally configures the door to hold open of the active state of either inputs active
    /// </summary>
    [JsonPropertyName("KeepDoorUnlockedWhileInputActive")]
    public object KeepDoorUnlockedWhileInputActive { get; set; } = null!;

    /// <summary>
    /// Optionally prevents the SCU sounding the security buzzer when the door sounds its local buzzer access denied response
    /// </summary>
    [JsonPropertyName("UseGlobalBuzzer")]
    public bool UseGlobalBuzzer { get; set; }

    /// <summary>
    /// Left as object, so any nested reader object arrives as a raw JsonElement and is not bound to
    /// a typed model. The null! initializer only silences the compiler: an explicit JSON null still
    /// leaves the property null.
    /// </summary>
    [JsonPropertyName("InsideReader")]
    public object InsideReader { get; set; } = null!;

    /// <summary>
    /// Nullable so that a JSON null deserializes without error. A plain int would make
    /// System.Text.Json throw on null. Null here means no inside reader is assigned, which differs
    /// from an id of 0.
    /// </summary>
    [JsonPropertyName("InsideReaderId")]
    public int? InsideReaderId { get; set; }

    /// <summary>
    /// Raw JsonElement or null, in the same way as InsideReader. Use OutsideReaderId for lookups
    /// instead of parsing this.
    /// </summary>
    [JsonPropertyName("OutsideReader")]
    public object OutsideReader { get; set; } = null!;

    /// <summary>
    /// Nullable for the same reason as InsideReaderId. A missing or null outside reader stays null
    /// rather than becoming 0.
    /// </summary>
    [JsonPropertyName("OutsideReaderId")]
    public int? OutsideReaderId { get; set; }

    /// <summary>
    /// Untyped nested object, kept only as a JsonElement or null.
    /// </summary>
    [JsonPropertyName("CameraIntegrator")]
    public object CameraIntegrator { get; set; } = null!;

    /// <summary>
    /// Nullable: a door with no camera integration deserializes as null, not 0.
    /// </summary>
    [JsonPropertyName("CameraIntegratorId")]
    public int? CameraIntegratorId { get; set; }

    /// <summary>
    /// Nullable, so a door reported without a parent panel still deserializes. This id comes from
    /// the payload and is separate from Parent, which the driver sets.
    /// </summary>
    [JsonPropertyName("ParentPanelId")]
    public int? ParentPanelId { get; set; }

    /// <summary>
    /// Nullable customer id. Null is kept when the server omits it or sends null.
    /// </summary>
    [JsonPropertyName("CustomerId")]
    public int? CustomerId { get; set; }

    /// <summary>
    /// Nullable alarm partition id. Null and 0 stay distinct values.
    /// </summary>
    [JsonPropertyName("AlarmPartitionId")]
    public int? AlarmPartitionId { get; set; }

    /// <summary>
    /// Never read from or written to JSON, so it is null after deserialization until the driver
    /// assigns the owning unit. Ignoring it also keeps serialization from following the unit back
    /// into its doors. Because this is a record, the unit takes part in value equality: two doors
    /// with equal fields but different parents compare unequal.
    /// </summary>
    [JsonIgnore]
    public IUnit Parent { get; set; }
}
