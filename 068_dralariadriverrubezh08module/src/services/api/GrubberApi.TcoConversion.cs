/*
 * Converts one protection object (TCO) read from the panel into a Config for the driver's tree.
 * tryConvertToConfig picks the type string from the Type byte and builds the common settings. It
 * links the object to the SU node that carries its hardware. It then adds the subtype's own
 * section and, where the hardware kind is known, a compatibility entry that gives the element
 * number. The three public getters only forward to other members of GrubberApi.
 */
using System.Runtime.CompilerServices;
using dralaria.driver.rubezh_08.module.extensions;
using dralaria.driver.rubezh_08.module.interfaces;
using dralaria.driver.rubezh_08.module.services.api.interfaces;
using dralaria.driver.rubezh_08.module.services.api.models;
using dralaria.driver.rubezh_08.module.transport.models;
using dralaria.lib.driver.abstraction;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using Microsoft.Extensions.Logging;
using Protocol = dralaria.driver.rubezh_08.module.transport.Protocol;

namespace dralaria.driver.rubezh_08.module.services.api;

internal partial class GrubberApi : IGrubberApi
{
    /// <inheritdoc />
    public IAsyncEnumerable<ApiResult<ConfigOut>> GetRights(IUnit parent, IEnumerable<int> indexes, CancellationToken token) =>
        GetRightConfigs(parent, indexes, token);

    /// <inheritdoc />
    public IAsyncEnumerable<ApiResult<ConfigOut>> GetTrains(IUnit parent, CancellationToken token) => GetTrainsAsync(parent, token);

    /// <inheritdoc />
    public IAsyncEnumerable<ApiResult<ConfigOut>> GetTrainAnalogs(IUnit parent, CancellationToken token) => GetTrainAnalogsAsync(parent, token);

    /// <summary>
    /// Builds a Config for one protection object. It returns false only for an unknown Type byte.
    /// Subtypes outside the cases below still succeed, with only the common settings.
    /// </summary>
    private bool tryConvertToConfig(in RubezhTco rubezhTco, out Config config)
    {
        // The Type byte picks the config type string. Any value outside these nine maps to an
        // empty string, which the next check rejects.
        var tco_type = rubezhTco.Type switch
        {
            (byte)Protocol.TCOTypes.ALARM => "AX_RUBEZH_08_TCO_ALARM",
            (byte)Protocol.TCOTypes.AP => "AX_RUBEZH_08_TCO_AP",
            (byte)Protocol.TCOTypes.ASPT => "AX_RUBEZH_08_TCO_ASPT",
            (byte)Protocol.TCOTypes.ED => "AX_RUBEZH_08_TCO_ED",
            (byte)Protocol.TCOTypes.FIRE => "AX_RUBEZH_08_TCO_FIRE",
            (byte)Protocol.TCOTypes.PANIC => "AX_RUBEZH_08_TCO_PANIC",
            (byte)Protocol.TCOTypes.SLUICE => "AX_RUBEZH_08_TCO_SLUICE",
            (byte)Protocol.TCOTypes.TECHNO => "AX_RUBEZH_08_TCO_TECHNO",
            (byte)Protocol.TCOTypes.TERMINAL => "AX_RUBEZH_08_TCO_TERMINAL",
            _ => "",
        };
        // An unknown Type is logged and the record skipped, so the caller gets no Config for it.
        if (string.IsNullOrEmpty(tco_type))
        {
            _logger.LogWarning(consts.Driver.LogId, "[{0}] TCO type not specified. Type: {1}", nameof(GrubberApi), rubezhTco.Type);
            // The out parameter must be set on every path, so it gets default before false is
            // returned.
            config = default;
            return false;
        }

        
        // Copied to locals because an in parameter cannot be captured by the lambda below.
        var hidSerial = rubezhTco.HidSerial;
        // Both values must match, so an SU with the right serial but another hardware type does
        // not become the link.
        var hidType = rubezhTco.HidType;
        // Looks for the linked hardware node by matching both serial and hardware type. When no
        // node matches, hid_link becomes an empty string rather than failing the conversion.
        var hardware = _root.GetNode(x => x is ISuUnit dvr && dvr.GetSerial() == hidSerial && dvr.GetHardwareType() == hidType);

        // hid_link holds the SU node's uid, while hid_type and hid_serial keep the raw values
        // beside it.
        var hidUid = hardware?.Uid ?? string.Empty;

        // These keys are shared by every subtype. Subtype sections are added beside
        // "tco_common_settings" under their own keys.
        var common = new Dictionary<string, object>
        {
            ["serial"] = rubezhTco.Serial,
            ["rubezh_id"] = rubezhTco.Id,
            ["tco_type"] = rubezhTco.Type,
            ["rubezh_name"] = rubezhTco.Name,
            ["name_ptr"] = rubezhTco.NamePtr,
            ["tco_flags"] = rubezhTco.Flags,
            ["rlt_zone_name"] = rubezhTco.RltZoneName,
            ["group"] = rubezhTco.Group,
            ["hid_type"] = rubezhTco.HidType,
            ["hid_serial"] = rubezhTco.HidSerial,
            ["hw_element"] = rubezhTco.HwElement,
            ["auto_rest_time"] = rubezhTco.AutoResetTime,
            ["hid_link"] = hidUid,
        };

        // tco_common_settings goes in first. Only one case below runs and each uses keys of its
        // own, so Add never meets a duplicate.
        var result = new Dictionary<string, object>
        {
            ["tco_common_settings"] = new IxrarenSettings<object>(common),
        };
        // Each case adds an optional "category_..._elements_compatibility" entry that maps the
        // hardware kind to the element number. That entry is left out when HidType has no mapping
        // for this subtype.
        switch (rubezhTco)
        {
            // The case is chosen by the record's runtime class, not by the Type byte that set
            // tco_type.
            case RubezhTcoAp tcoAp:
            {
                // Only reader-type hardware is listed for access points, so any other HidType adds
                // no compatibility entry.
                var val = (Protocol.RubegHardwareTypes)rubezhTco.HidType switch
                {
                    Protocol.RubegHardwareTypes.SK01 => "ap_ehw_sk01_crd",
                    Protocol.RubegHardwareTypes.CRD02 => "ap_ehw_crd02_cardreader",
                    Protocol.RubegHardwareTypes.R020 => "ap_ehw_r020_reader",
                    Protocol.RubegHardwareTypes.SKU01 => "ap_ehw_sku01_reader",
                    _ => "",
                };
                // An unmapped kind gives an empty string and no entry. For example, an AP on SK01
                // hardware with HwElement 3 gets ap_ehw_sk01_crd = 3.
                if (!string.IsNullOrWhiteSpace(val))
                {
                    // A single key: the hardware kind's name mapped to the element number from the
                    // common record.
                    var settings = new Dictionary<string, object>
                    {
                        [val] = rubezhTco.HwElement
                    };
                    // Added beside the common section under a category key of its own.
                    result.Add("category_tco_ap_elements_compatibility", new IxrarenSettings<object>(settings));
                }

                // pass_type alone is turned into 1 or 0; the other values keep their own types.
                var tco_ap_settings = new Dictionary<string, object>
                {
                    ["pass_type"] = tcoAp.PassType ? 1 : 0,
                    ["sign_mode"] = tcoAp.SignMode,
                    ["work_mode"] = tcoAp.WorkMode,
                    ["alarm_sensor_disable"] = tcoAp.AlarmSensorDisable,
                    ["exit_button_disable"] = tcoAp.ExitButtonDisable,
                    ["check_pass_rules"] = tcoAp.CheckPassRules,
                    ["reg_door_events"] = tcoAp.RegDoorEvents,
                    ["door_code"] = tcoAp.DoorCode,
                    ["near_zone_name"] = tcoAp.NearZoneName,
                    ["gate"] = tcoAp.Gate,
                    ["fire_deblocking"] = tcoAp.FireDeblocking,
                    ["reg_pass_on_door_open"] = tcoAp.RegPassOnDoorOpen,
                    ["check_pass_rules_only_reg"] = tcoAp.CheckPassRulesOnlyReg,
                    ["disable_pass_on_forcing"] = tcoAp.DisablePassOnForcing,
                };
                // The AP section sits under tco_ap_settings, whether or not a compatibility entry
                // was added.
                result.Add("tco_ap_settings", new IxrarenSettings<object>(tco_ap_settings));
                break;
            }
            case RubezhTcoAlarm tcoAlarm:
            {

                // Alarm, fire, panic and techno objects share the "mix" key names and one
                // compatibility category, so these tables must stay in step. Techno alone also
                // accepts SKAS01.
                var val = (Protocol.RubegHardwareTypes)rubezhTco.HidType switch
                {
                    Protocol.RubegHardwareTypes.NCTRAIN01 => "mix_ehw_nctrain01_train",
                    Protocol.RubegHardwareTypes.NCTRAIN02 => "mix_ehw_nctrain02_train",
                    Protocol.RubegHardwareTypes.NCTRAIN03 => "mix_ehw_nctrain03_8_train",
                    Protocol.RubegHardwareTypes.NCTRAIN04 => "mix_ehw_nctrain04_train",
                    Protocol.RubegHardwareTypes.NCLB01 => "mix_ehw_nclb01_train",
                    Protocol.RubegHardwareTypes.SKAU01 => "mix_ehw_skau01_address",
                    Protocol.RubegHardwareTypes.R020 => "mix_ehw_r020_train",
                    Protocol.RubegHardwareTypes.SKU01 => "mix_ehw_sku01_train",
                    _ => "",
                };
                // For example, an alarm on NCTRAIN01 hardware gets mix_ehw_nctrain01_train mapped
                // to its HwElement, and SKAS01 gives nothing here.
                if (!string.IsNullOrWhiteSpace(val))
                {
                    var settings = new Dictionary<string, object>
                    {
                        [val] = rubezhTco.HwElement
                    };
                    // An alarm uses the mix category key, not a key named after alarms.
                    result.Add("category_tco_mix_elements_compatibility", new IxrarenSettings<object>(settings));
                }

                // Delays, groups, test and auto-arm values are copied from the alarm record as
                // read.
                var alarmSettings = new Dictionary<string, object>
                {
                    ["train_latch"] = tcoAlarm.TrainLatch,
                    ["disarm_without_pcn_off"] = tcoAlarm.DisarmWithoutPcnOff,
                    ["own_terminal"] = tcoAlarm.OwnTerminal,
                    ["not_ready_reg_event"] = tcoAlarm.NotReadyRegEvent,
                    ["remote_test_enable"] = tcoAlarm.RemoteTestEnable,
                    ["set_ready_state_delay"] = tcoAlarm.SetReadyStateDelay,
                    ["delay_in"] = tcoAlarm.DelayIn,
                    ["delay_out"] = tcoAlarm.DelayOut,
                    ["alarm_group"] = tcoAlarm.AlarmGroup,
                    ["train_type"] = tcoAlarm.TrainType,
                    ["auto_group"] = tcoAlarm.AutoGroup,
                    ["alarm_group2"] = tcoAlarm.AlarmGroup2,
                    ["rtest_edid"] = tcoAlarm.RTestEdid,
                    ["test_time"] = tcoAlarm.TestTime,
                    ["auto_arm_time"] = tcoAlarm.AutoArmTime,
                };
                // The alarm section sits under tco_alarm_settings.
                result.Add("tco_alarm_settings", new IxrarenSettings<object>(alarmSettings));
                break;
            }
            case RubezhTcoAspt tcoAspt:
            {

                // Only SKUP01 gets a compatibility entry.
                var val = (Protocol.RubegHardwareTypes)rubezhTco.HidType switch
                {
                    Protocol.RubegHardwareTypes.SKUP01 => "aspt_ehw_skup01_out",
                    _ => "",
                };
                // Any other kind leaves the ASPT without a compatibility entry.
                if (!string.IsNullOrWhiteSpace(val))
                {
                    var settings = new Dictionary<string, object>
                    {
                        [val] = rubezhTco.HwElement
                    };
                    // The ASPT category key is used by this case alone.
                    result.Add("category_tco_aspt_elements_compatibility", new IxrarenSettings<object>(settings));
                }

                // Both configuration values and the timing fields are copied from the ASPT record
                // unchanged.
                var asptSettings = new Dictionary<string, object>
                {
                    ["aspt_config"] = tcoAspt.AsptConfig,
                    ["ppo_type"] = tcoAspt.PpoType,
                    ["ppo_serial"] = tcoAspt.PpoSerial,
                    ["evac_delay"] = tcoAspt.EvacDelay,
                    ["squib_time"] = tcoAspt.SquibTime,
                    ["extign_time"] = tcoAspt.ExtignTime,
                    ["aspt_config2"] = tcoAspt.AsptConfig2,
                };
                // The ASPT section sits under tco_aspt_settings.
                result.Add("tco_aspt_settings", new IxrarenSettings<object>(asptSettings));
                break;
            }
            case RubezhTcoEd tcoEd:
            {
                // Output objects list eight kinds, each under an element name of its own, such as
                // relay, LED, output or address.
                var val = (Protocol.RubegHardwareTypes)rubezhTco.HidType switch
                {
                    Protocol.RubegHardwareTypes.PU02 => "ed_ehw_pu02_led",
                    Protocol.RubegHardwareTypes.NCED01 => "ed_ehw_nced01_relay",
                    Protocol.RubegHardwareTypes.NCED02 => "ed_ehw_nced02_relay",
                    Protocol.RubegHardwareTypes.SKAU01 => "ed_ehw_skau01_address",
                    Protocol.RubegHardwareTypes.CRD02 => "ed_ehw_crd02_out",
                    Protocol.RubegHardwareTypes.R020 => "ed_ehw_r020_relay",
                    Protocol.RubegHardwareTypes.PUO03 => "ed_ehw_puo03_out",
                    Protocol.RubegHardwareTypes.SKU01 => "ed_ehw_sku01_relay",
                    _ => "",
                };
                // An ED on unlisted hardware gets no entry; SKUP01, for instance, maps only for
                // ASPT.
                if (!string.IsNullOrWhiteSpace(val))
                {
                    var settings = new Dictionary<string, object>
                    {
                        [val] = rubezhTco.HwElement
                    };
                    // The ED category key is used by this case alone.
                    result.Add("category_tco_ed_elements_compatibility", new IxrarenSettings<object>(settings));
                }

                // su_serial and su_id are copied as read; unlike hid_link, nothing here turns them
                // into a node uid.
                var tco_ed_settings = new Dictionary<string, object>
                {
                    ["auto_work_time"] = tcoEd.AutoWorkTime,
                    ["pulse_on"] = tcoEd.PulseOn,
                    ["pulse_off"] = tcoEd.PulseOff,
                    ["control_group"] = tcoEd.ControlGroup,
                    ["function"] = tcoEd.Function,
                    ["delay_on_time"] = tcoEd.DelayOnTime,
                    ["config"] = tcoEd.Config,
                    ["su_serial"] = tcoEd.SuSerial,
                    ["su_id"] = tcoEd.SuId,
                    ["check_time"] = tcoEd.CheckTime,
                };
                // The ED section sits under tco_ed_settings.
                result.Add("tco_ed_settings", new IxrarenSettings<object>(tco_ed_settings));
                break;
            }
            case RubezhTcoFire tcoFire:
            {

                // The same table as the alarm case, written under the same mix category key.
                var val = (Protocol.RubegHardwareTypes)rubezhTco.HidType switch
                {
                    Protocol.RubegHardwareTypes.NCTRAIN01 => "mix_ehw_nctrain01_train",
                    Protocol.RubegHardwareTypes.NCTRAIN02 => "mix_ehw_nctrain02_train",
                    Protocol.RubegHardwareTypes.NCTRAIN03 => "mix_ehw_nctrain03_8_train",
                    Protocol.RubegHardwareTypes.NCTRAIN04 => "mix_ehw_nctrain04_train",
                    Protocol.RubegHardwareTypes.NCLB01 => "mix_ehw_nclb01_train",
                    Protocol.RubegHardwareTypes.SKAU01 => "mix_ehw_skau01_address",
                    Protocol.RubegHardwareTypes.R020 => "mix_ehw_r020_train",
                    Protocol.RubegHardwareTypes.SKU01 => "mix_ehw_sku01_train",
                    _ => "",
                };
                if (!string.IsNullOrWhiteSpace(val))
                {
                    var settings = new Dictionary<string, object>
                    {
                        [val] = rubezhTco.HwElement
                    };
                    // A fire object's entry has the same key as an alarm's, so the tree tells them
                    // apart only by tco_type.
                    result.Add("category_tco_mix_elements_compatibility", new IxrarenSettings<object>(settings));
                }

                // f_hid_type and f_hid_serial are stored raw; unlike the common hid pair, they get
                // no node link.
                var fireSettings = new Dictionary<string, object>
                {
                    ["fire_config"] = tcoFire.FireConfig,
                    ["fire_group"] = tcoFire.FireGroup,
                    ["f_hid_type"] = tcoFire.FHidType,
                    ["f_hid_serial"] = tcoFire.FHidSerial,
                    ["train_2_elem"] = tcoFire.Train2Elem,
                    ["fire_group2"] = tcoFire.FireGroup2,
                };
                // The fire section sits under tco_fire_settings.
                result.Add("tco_fire_settings", new IxrarenSettings<object>(fireSettings));
                break;
            }
            case RubezhTcoPanic tcoPanic:
            {

                // The mix table once more; a panic object on SKAS01 gets no entry.
                var val = (Protocol.RubegHardwareTypes)rubezhTco.HidType switch
                {
                    Protocol.RubegHardwareTypes.NCTRAIN01 => "mix_ehw_nctrain01_train",
                    Protocol.RubegHardwareTypes.NCTRAIN02 => "mix_ehw_nctrain02_train",
                    Protocol.RubegHardwareTypes.NCTRAIN03 => "mix_ehw_nctrain03_8_train",
                    Protocol.RubegHardwareTypes.NCTRAIN04 => "mix_ehw_nctrain04_train",
                    Protocol.RubegHardwareTypes.NCLB01 => "mix_ehw_nclb01_train",
                    Protocol.RubegHardwareTypes.SKAU01 => "mix_ehw_skau01_address",
                    Protocol.RubegHardwareTypes.R020 => "mix_ehw_r020_train",
                    Protocol.RubegHardwareTypes.SKU01 => "mix_ehw_sku01_train",
                    _ => "",
                };
                if (!string.IsNullOrWhiteSpace(val))
                {
                    var settings = new Dictionary<string, object>
                    {
                        [val] = rubezhTco.HwElement
                    };
                    // Written under the shared mix category key, as for alarm and fire.
                    result.Add("category_tco_mix_elements_compatibility", new IxrarenSettings<object>(settings));
                }

                // Only three values: the configuration and two groups.
                var panicSettings = new Dictionary<string, object>
                {
                    ["panic_config"] = tcoPanic.PanicConfig,
                    ["panic_group"] = tcoPanic.PanicGroup,
                    ["panic_group2"] = tcoPanic.PanicGroup2,
                };
                // The panic section sits under tco_panic_settings.
                result.Add("tco_panic_settings", new IxrarenSettings<object>(panicSettings));
                break;
            }
            case RubezhTcoSluice tcoSluice:
            {
                // Only SK01 adds a sluice compatibility entry.
                var val = (Protocol.RubegHardwareTypes)rubezhTco.HidType switch
                {
                    Protocol.RubegHardwareTypes.SK01 => "sluice_ehw_sk01_crd",
                    _ => "",
                };
                // Any other kind, CRD02 included, leaves the sluice without an entry.
                if (!string.IsNullOrWhiteSpace(val))
                {
                    var settings = new Dictionary<string, object>
                    {
                        [val] = rubezhTco.HwElement
                    };
                    // The sluice category key is used by this case alone.
                    result.Add("category_tco_sluice_elements_compatibility", new IxrarenSettings<object>(settings));
                }

                // slave_type and slave_serial are stored raw, with no node link.
                var sluiceSettings = new Dictionary<string, object>
                {
                    ["gate_config"] = tcoSluice.GateConfig,
                    ["slave_type"] = tcoSluice.SlaveType,
                    ["slave_serial"] = tcoSluice.SlaveSerial,
                    ["near_zone_name"] = tcoSluice.NearZoneName,
                    ["timeout"] = tcoSluice.Timeout,
                    ["tout_action"] = tcoSluice.ToutAction,
                    ["alarm_action"] = tcoSluice.AlarmAction,
                    ["door1_ex_mode"] = tcoSluice.Door1ExMode,
                    ["door2_ex_mode"] = tcoSluice.Door2ExMode,
                };
                // The sluice section sits under tco_sluice_settings.
                result.Add("tco_sluice_settings", new IxrarenSettings<object>(sluiceSettings));
                break;
            }
            case RubezhTcoTechno tcoTechno:
            {
                // SKAS01 maps to a key named for techno, yet it is still written under the shared
                // mix category key.
                var val = (Protocol.RubegHardwareTypes)rubezhTco.HidType switch
                {
                    Protocol.RubegHardwareTypes.NCTRAIN01 => "mix_ehw_nctrain01_train",
                    Protocol.RubegHardwareTypes.NCTRAIN02 => "mix_ehw_nctrain02_train",
                    Protocol.RubegHardwareTypes.NCTRAIN03 => "mix_ehw_nctrain03_8_train",
                    Protocol.RubegHardwareTypes.NCTRAIN04 => "mix_ehw_nctrain04_train",
                    Protocol.RubegHardwareTypes.NCLB01 => "mix_ehw_nclb01_train",
                    Protocol.RubegHardwareTypes.SKAU01 => "mix_ehw_skau01_address",
                    Protocol.RubegHardwareTypes.R020 => "mix_ehw_r020_train",
                    Protocol.RubegHardwareTypes.SKU01 => "mix_ehw_sku01_train",
                    Protocol.RubegHardwareTypes.SKAS01 => "techno_ehw_skas01_train",
                    _ => "",
                };
                if (!string.IsNullOrWhiteSpace(val))
                {
                    var settings = new Dictionary<string, object>
                    {
                        [val] = rubezhTco.HwElement
                    };
                    // For any of the nine kinds the entry lands under the mix category key.
                    result.Add("category_tco_mix_elements_compatibility", new IxrarenSettings<object>(settings));
                }

                // Display texts, LED values, three levels and the analog values are copied as
                // read.
                var technoSettings = new Dictionary<string, object>
                {
                    ["techno_config"] = tcoTechno.TechnoConfig,
                    ["area0_text"] = tcoTechno.Area0Text,
                    ["area1_text"] = tcoTechno.Area1Text,
                    ["area01_leds"] = tcoTechno.Area01Leds,
                    ["area2_text"] = tcoTechno.Area2Text,
                    ["area3_text"] = tcoTechno.Area3Text,
                    ["area23_leds"] = tcoTechno.Area23Leds,
                    ["level1"] = tcoTechno.Level1,
                    ["level2"] = tcoTechno.Level2,
                    ["level3"] = tcoTechno.Level3,
                    ["update_period"] = tcoTechno.UpdatePeriod,
                    ["analog_type"] = tcoTechno.AnalogType,
                    ["average_value"] = tcoTechno.AverageValue,
                };
                // The techno section sits under tco_techno_settings.
                result.Add("tco_techno_settings", new IxrarenSettings<object>(technoSettings));
                break;
            }
            case RubezhTcoTerminal tcoTerminal:
            {

                // Terminals take the four reader kinds that access points take and add PUO03 and
                // PU02, under keys named for terminals.
                var val = (Protocol.RubegHardwareTypes)rubezhTco.HidType switch
                {
                    Protocol.RubegHardwareTypes.SK01 => "terminal_ehw_sk01_crd",
                    Protocol.RubegHardwareTypes.CRD02 => "terminal_ehw_crd02_cardreader",
                    Protocol.RubegHardwareTypes.R020 => "terminal_ehw_r020_reader",
                    Protocol.RubegHardwareTypes.SKU01 => "terminal_ehw_sku01_reader",
                    Protocol.RubegHardwareTypes.PUO03 => "terminal_ehw_puo03_terminal",
                    Protocol.RubegHardwareTypes.PU02 => "terminal_ehw_pu02_terminal",
                    _ => "",
                };
                if (!string.IsNullOrWhiteSpace(val))
                {
                    var settings = new Dictionary<string, object>
                    {
                        [val] = rubezhTco.HwElement
                    };
                    // The terminal category key is used by this case alone.
                    result.Add("category_tco_terminal_elements_compatibility", new IxrarenSettings<object>(settings));
                }

                // A terminal keeps only its sign mode.
                var terminalSettings = new Dictionary<string, object>
                {
                    ["sign_mode"] = tcoTerminal.SignMode,
                };
                // The terminal section sits under tco_terminal_settings.
                result.Add("tco_terminal_settings", new IxrarenSettings<object>(terminalSettings));
                break;
            }
            // A record whose class is none of the eight above keeps only tco_common_settings.
            default:
            {
                break;
            }
        }

        // The Config id is always empty here, and the type string stands in the title position.
        // Protection objects carry no child configs.
        config = new Config("", tco_type, result, []);
        // Reached for every known Type byte, whatever the record's class.
        return true;
    }
}
