/*
 * Full description of one access point as the device API reports and accepts it, covering
 * identity, state, per-side readers, locks and sensors, and timing limits. Five keys are required
 * and every other key may be absent. Optional string fields keep their empty-string default when a
 * key is absent or null, and they are still written as "" when serialized. Optional numeric
 * settings and flags are nullable and default to null, so an object built in code sends only the
 * settings that were set.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.ComponentModel.DataAnnotations;

namespace dralaria.driver.rubezh_strazh_driver.module.models;

/// <summary>
/// Has a string Uuid, like the other IIdentifiable models in these files: Schedule, AccessProfile,
/// Staff and UserDefinedNotification.
/// </summary>
public class RubezhAccessPoint : IIdentifiable
{
    /// <summary>
    /// The five keys from uuid to privilege are required; JSON that lacks any of them, or holds
    /// null there, throws JsonSerializationException.
    /// </summary>
    [JsonProperty("uuid", Required = Required.Always)]
    public string Uuid { get; set; } = string.Empty;
    [JsonProperty("type", Required = Required.Always)]
    public string Type { get; set; } = string.Empty;
    [JsonProperty("name", Required = Required.Always)]
    public string Name { get; set; } = string.Empty;
    [JsonProperty("state", Required = Required.Always)]
    public string State { get; set; } = string.Empty;
    /// <summary>
    /// Privilege is a plain int, so its default of 0 is still written, unlike the nullable limits
    /// below.
    /// </summary>
    [JsonProperty("privilege", Required = Required.Always)]
    public int Privilege { get; set; } = 0;
    /// <summary>
    /// From here on, string fields keep "" rather than null after reading, so code can test for an
    /// empty string instead of null.
    /// </summary>
    [JsonProperty("remote_button", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public string RemoteButton { get; set; } = string.Empty;
    /// <summary>
    /// Side A and side B settings come in pairs under side_a_ and side_b_ keys, separate from the
    /// unprefixed reader, terra, lock, open_sensor and button keys further down; the model holds
    /// both sets and does not check that they agree.
    /// </summary>
    [JsonProperty("side_a_reader", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public string SideAReader { get; set; } = string.Empty;
    [JsonProperty("side_b_reader", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public string SideBReader { get; set; } = string.Empty;
    /// <summary>
    /// The three side_b_card_box keys and card_box_type are the only card-box settings, and they
    /// exist for side B only.
    /// </summary>
    [JsonProperty("side_b_card_box_reader", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public string SideBCardBoxReader { get; set; } = string.Empty;
    [JsonProperty("side_b_card_box_lock", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public string SideBCardBoxLock { get; set; } = string.Empty;
    [JsonProperty("side_b_card_box_sensor", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public string SideBCardBoxSensor { get; set; } = string.Empty;
    [JsonProperty("card_box_type", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public string CardBoxType { get; set; } = string.Empty;
    /// <summary>
    /// SideAApb and SideBApb are plain bools, unlike the nullable flags below: an absent key reads
    /// as false, and serializing always writes both keys, even when false.
    /// </summary>
    [JsonProperty("side_a_apb", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public bool SideAApb { get; set; } = false;
    [JsonProperty("side_b_apb", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public bool SideBApb { get; set; } = false;
    [JsonProperty("side_a_terra", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public string SideATerra { get; set; } = string.Empty;
    [JsonProperty("side_b_terra", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public string SideBTerra { get; set; } = string.Empty;
    /// <summary>
    /// Timeouts and limits from here are int? with a null default; null means unset and the key is
    /// omitted when serializing, which is not the same as sending 0.
    /// </summary>
    [JsonProperty("close_timeout", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public int? CloseTimeout { get; set; } = null;
    [JsonProperty("remote_close_timeout", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public int? RemoteCloseTimeout { get; set; } = null;
    [JsonProperty("unclosed_sound_indication_timeout", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public int? UnclosedSoundIndicationTimeout { get; set; } = null;
    /// <summary>
    /// Newtonsoft matches the explicit key exactly as written, as with pass_throug_min_time here,
    /// so changing the spelling would leave the property null on reading.
    /// </summary>
    [JsonProperty("pass_throug_min_time", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public int? PassThrougMinTime { get; set; } = null;
    /// <summary>
    /// The nullable flags have three states, true, false and unset; only unset is dropped from the
    /// serialized output.
    /// </summary>
    [JsonProperty("extended_open_sensor", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public bool? ExtendedOpenSensor { get; set; } = null;
    [JsonProperty("reader_activation_sound", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public bool? ReaderActivationSound { get; set; } = null;
    [JsonProperty("reader_activation_light", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public bool? ReaderActivationLight { get; set; } = null;
    [JsonProperty("minimal_privilage_to_skip_apb", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public int? MinimalPrivilageToSkipApb { get; set; } = null;
    [JsonProperty("host_mode", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public bool? HostMode { get; set; } = null;
    [JsonProperty("reader", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public string Reader { get; set; } = string.Empty;
    [JsonProperty("terra", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public string Terra { get; set; } = string.Empty;
    [JsonProperty("lock", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public string Lock { get; set; } = string.Empty;
    [JsonProperty("open_sensor", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public string OpenSensor { get; set; } = string.Empty;
    [JsonProperty("button", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public string Button { get; set; } = string.Empty;
    [JsonProperty("apb_cancel_timeout", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public int? ApbCancelTimeout { get; set; } = null;
    [JsonProperty("max_forbidden_attempts", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public int? MaxForbiddenAttempts { get; set; } = null;
    [JsonProperty("bruteforce_block_timeout_min", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public int? BruteforceBlockTimeoutMin { get; set; } = null;
    [JsonProperty("side_a_lock", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public string SideALock { get; set; } = string.Empty;
    [JsonProperty("side_b_lock", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public string SideBLock { get; set; } = string.Empty;
    [JsonProperty("side_a_open_sensor", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public string SideAOpenSensor { get; set; } = string.Empty;
    [JsonProperty("side_b_open_sensor", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public string SideBOpenSensor { get; set; } = string.Empty;
    /// <summary>
    /// The per-side and offline flags follow the same nullable pattern; OfflineExit and
    /// OfflineExitFromSideA are separate keys and nothing here ties them together.
    /// </summary>
    [JsonProperty("disposable_forbidden_on_side_a", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public bool? DisposableForbiddenOnSideA { get; set; } = null;
    [JsonProperty("disposable_forbidden_on_side_b", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public bool? DisposableForbiddenOnSideB { get; set; } = null;
    [JsonProperty("offline_exit", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public bool? OfflineExit { get; set; } = null;
    [JsonProperty("offline_exit_from_side_a", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public bool? OfflineExitFromSideA { get; set; } = null;
    [JsonProperty("duress_access_forbidden", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public bool? DuressAccessForbidden { get; set; } = null;
    /// <summary>
    /// The identification method is held as a general string and once per side; all three default
    /// to empty, and none is checked against a fixed set here.
    /// </summary>
    [JsonProperty("identification_method", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public string IdentificationMethod { get; set; } = string.Empty;
    [JsonProperty("side_a_identification_method", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public string SideAIdentificationMethod { get; set; } = string.Empty;
    [JsonProperty("side_b_identification_method", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public string SideBIdentificationMethod { get; set; } = string.Empty;
    [JsonProperty("out_of_schedule_access_terra", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public string OutOfScheduleAccessTerra { get; set; } = string.Empty;
    /// <summary>
    /// Like the other strings, PinCode is written as "" when unset instead of being omitted.
    /// </summary>
    [JsonProperty("pin_code", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public string PinCode { get; set; } = string.Empty;
}
