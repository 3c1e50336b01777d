/*
 * Deserialization target for one access point. Only uuid, type, name, privilege and state are
 * required. Every other field is nullable and may be absent, because which readers, locks, sensors
 * and settings appear depends on the point's Type. NullValueHandling.Ignore means a JSON null is
 * skipped on read, leaving the property null, and a null property is left out on write, so a round
 * trip does not add keys that were never sent.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace dralaria.driver.rubezh_strazh.api;

public class RubezhAccessPoint : IIdentifiable
{
    [JsonProperty("uuid", Required = Required.Always)]
    public string? Uuid { get; set; }

    /// <summary>READER / TWIN_READER / DOOR / TURNSTILE / DOUBLE_SIDE_TURNSTILE</summary>
    [JsonProperty("type", Required = Required.Always)]
    public string Type { get; set; }

    [JsonProperty("name", Required = Required.Always)]
    public string? Name { get; set; }

    /// <summary>
    /// Required int: a missing or null key throws. Compare this with MinimalPrivilageToSkipApb,
    /// which is optional.
    /// </summary>
    [JsonProperty("privilege", Required = Required.Always)]
    public int Privilege { get; set; }

    /// <summary>
    /// Kept as free text. StrazhSets.AccessPointStates lists NORMAL, BLOCKED, BLOCKED_SIDE_A,
    /// BLOCKED_SIDE_B, UNBLOCKED and GUARDED, but nothing in this class checks the value against
    /// that list.
    /// </summary>
    [JsonProperty("state", Required = Required.Always)]
    public string State { get; set; }

    /// <summary>
    /// The component fields from here on hold strings exactly as received, and no format is
    /// checked.
    /// </summary>
    [JsonProperty("remote_button", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public string? RemoteButton { get; set; }

    /// <summary>
    /// Side A and side B fields sit alongside unsided ones such as Reader, Lock, OpenSensor, Terra
    /// and IdentificationMethod. All of them are nullable, so any of them may be missing and each
    /// needs a null check before use.
    /// </summary>
    [JsonProperty("side_a_reader", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public string? SideAReader { get; set; }

    [JsonProperty("side_b_reader", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public string? SideBReader { get; set; }

    /// <summary>
    /// The card box fields exist only for side B. This class has no side A counterpart for them.
    /// </summary>
    [JsonProperty("side_b_card_box_reader", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public string? SideBCardBoxReader { get; set; }

    [JsonProperty("side_b_card_box_lock", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public string? SideBCardBoxLock { get; set; }

    [JsonProperty("side_b_card_box_sensor", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public string? SideBCardBoxSensor { get; set; }

    [JsonProperty("card_box_type", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public string? CardBoxType { get; set; }

    [JsonProperty("side_a_terra", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public string? SideATerra { get; set; }

    [JsonProperty("side_b_terra", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public string? SideBTerra { get; set; }

    /// <summary>
    /// Nullable bools have three states: true, false and not sent. Code that reads them must choose
    /// what null means.
    /// </summary>
    [JsonProperty("side_a_apb", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public bool? SideAApb { get; set; }

    [JsonProperty("side_b_apb", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public bool? SideBApb { get; set; }

    [JsonProperty("reader", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public string? Reader { get; set; }

    [JsonProperty("terra", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public string? Terra { get; set; }

    [JsonProperty("lock", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public string? Lock { get; set; }

    [JsonProperty("open_sensor", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public string? OpenSensor { get; set; }

    [JsonProperty("button", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public string? Button { get; set; }

    [JsonProperty("side_a_lock", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public string? SideALock { get; set; }

    [JsonProperty("side_b_lock", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public string? SideBLock { get; set; }

    [JsonProperty("side_a_open_sensor", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public string? SideAOpenSensor { get; set; }

    [JsonProperty("side_b_open_sensor", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public string? SideBOpenSensor { get; set; }

    [JsonProperty("identification_method", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public string? IdentificationMethod { get; set; }

    [JsonProperty("side_a_identification_method", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public string? SideAIdentificationMethod { get; set; }

    [JsonProperty("side_b_identification_method", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public string? SideBIdentificationMethod { get; set; }

    /// <summary>
    /// The timeouts are nullable ints, and this class records no unit for them. Only the bruteforce
    /// key carries a unit in its name.
    /// </summary>
    [JsonProperty("close_timeout", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public int? CloseTimeout { get; set; }

    [JsonProperty("remote_close_timeout", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public int? RemoteCloseTimeout { get; set; }

    [JsonProperty("unclosed_sound_indication_timeout", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public int? UnclosedSoundIndicationTimeout { get; set; }

    /// <summary>
    /// Deserialization matches this attribute string character for character. The C# property can
    /// be renamed freely, but the JSON key must stay as the payload spells it.
    /// </summary>
    [JsonProperty("pass_throug_min_time", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public int? PassThrougMinTime { get; set; }

    [JsonProperty("extended_open_sensor", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public bool? ExtendedOpenSensor { get; set; }

    [JsonProperty("reader_activation_sound", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public bool? ReaderActivationSound { get; set; }

    [JsonProperty("reader_activation_light", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public bool? ReaderActivationLight { get; set; }

    /// <summary>
    /// As with pass_throug_min_time, the key text must match the payload exactly for the value to
    /// be read.
    /// </summary>
    [JsonProperty("minimal_privilage_to_skip_apb", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public int? MinimalPrivilageToSkipApb { get; set; }

    [JsonProperty("out_of_schedule_access_terra", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public string? OutOfScheduleAccessTerra { get; set; }

    [JsonProperty("host_mode", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public bool? HostMode { get; set; }

    /// <summary>
    /// Kept as a string, so a JSON string value such as "0042" keeps its leading zeros.
    /// </summary>
    [JsonProperty("pin_code", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public string? PinCode { get; set; }

    [JsonProperty("apb_cancel_timeout", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public int? ApbCancelTimeout { get; set; }

    [JsonProperty("max_forbidden_attempts", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public int? MaxForbiddenAttempts { get; set; }

    [JsonProperty("bruteforce_block_timeout_min", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public int? BruteforceBlockTimeoutMin { get; set; }

    /// <summary>
    /// Set separately for side A and side B, and each side may be absent on its own.
    /// </summary>
    [JsonProperty("disposable_forbidden_on_side_a", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public bool? DisposableForbiddenOnSideA { get; set; }

    [JsonProperty("disposable_forbidden_on_side_b", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public bool? DisposableForbiddenOnSideB { get; set; }

    /// <summary>
    /// OfflineExit is unsided and OfflineExitFromSideA is for side A. Both are nullable and
    /// independent of each other.
    /// </summary>
    [JsonProperty("offline_exit", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public bool? OfflineExit { get; set; }

    [JsonProperty("offline_exit_from_side_a", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public bool? OfflineExitFromSideA { get; set; }

    [JsonProperty("duress_access_forbidden", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public bool? DuressAccessForbidden { get; set; }

}
