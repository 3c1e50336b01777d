/*
 * Turns a device record read by the driver into a generic Config node. The record's numeric
 * hardware type picks the node's type name, and the record's runtime class picks which extra
 * settings go into the node's property map. tryConvertToConfig follows the Try pattern: for an
 * unknown hardware type it logs a warning, sets config to default and returns false, and otherwise
 * it returns true. Common fields go first under one nested settings entry. Type-specific keys
 * follow, added flat, or for NcTrain03 as nested per-train entries. The method keeps no state
 * between calls; the only GrubberApi member it reads is the logger.
 */
using System;
using System.Collections.Generic;
using Microsoft.Extensions.Logging;
using dralaria.driver.rubezh_08.module.consts;
using dralaria.driver.rubezh_08.module.services.api.interfaces;
using dralaria.driver.rubezh_08.module.services.api.models;
using dralaria.primitives.poco;
using static dralaria.driver.rubezh_08.module.transport.Protocol;
using dralaria.driver.rubezh_08.module.transport.models;

namespace dralaria.driver.rubezh_08.module.services.api;

internal partial class GrubberApi : IGrubberApi
{
    /// <summary>
    /// Converts Su to config
    /// </summary>
    /// <param name="rubezhSu">su</param>
    /// <param name="config">over config class</param>
    /// <returns>true when converting was successfull</returns>
    private bool tryConvertToConfig(in RubezhSu rubezhSu, out Config config)
    {
        // The raw HardwareType number is cast to RubegHardwareTypes, and each listed member yields
        // "AX_RUBEZH_08_SU_" followed by the member's name, e.g. SK01 gives
        // "AX_RUBEZH_08_SU_SK01". The cast itself never fails. So a number outside the enum, or a
        // member with no arm here, reaches the discard arm, whose default for string is null. A
        // new hardware type needs an arm here; a case in the property switch below is not enough
        // on its own.
        var typeName = ((RubegHardwareTypes)rubezhSu.HardwareType) switch
        {
            RubegHardwareTypes.BCP => "AX_RUBEZH_08_SU_BCP",
            RubegHardwareTypes.BRA03 => "AX_RUBEZH_08_SU_BRA03",
            RubegHardwareTypes.SK01 => "AX_RUBEZH_08_SU_SK01",
            RubegHardwareTypes.NCTRAIN01 => "AX_RUBEZH_08_SU_NCTRAIN01",
            RubegHardwareTypes.UPS07 => "AX_RUBEZH_08_SU_UPS07",
            RubegHardwareTypes.CRD02 => "AX_RUBEZH_08_SU_CRD02",
            RubegHardwareTypes.NCLB01 => "AX_RUBEZH_08_SU_NCLB01",
            RubegHardwareTypes.NCED01 => "AX_RUBEZH_08_SU_NCED01",
            RubegHardwareTypes.NCTRAIN02 => "AX_RUBEZH_08_SU_NCTRAIN02",
            RubegHardwareTypes.NCCRD01 => "AX_RUBEZH_08_SU_NCCRD01",
            RubegHardwareTypes.CRD02K => "AX_RUBEZH_08_SU_CRD02K",
            RubegHardwareTypes.PUO02 => "AX_RUBEZH_08_SU_PUO02",
            RubegHardwareTypes.PU02 => "AX_RUBEZH_08_SU_PU02",
            RubegHardwareTypes.BIS01 => "AX_RUBEZH_08_SU_BIS01",
            RubegHardwareTypes.NCTRAIN03 => "AX_RUBEZH_08_SU_NCTRAIN03",
            RubegHardwareTypes.NCTRAIN04 => "AX_RUBEZH_08_SU_NCTRAIN04",
            RubegHardwareTypes.SKAU01 => "AX_RUBEZH_08_SU_SKAU01",
            RubegHardwareTypes.SKUSK01R => "AX_RUBEZH_08_SU_SKUSK01R",
            RubegHardwareTypes.PU03 => "AX_RUBEZH_08_SU_PU03",
            RubegHardwareTypes.BOS250 => "AX_RUBEZH_08_SU_BOS250",
            RubegHardwareTypes.MICROS102 => "AX_RUBEZH_08_SU_MICROS102",
            RubegHardwareTypes.PPO01 => "AX_RUBEZH_08_SU_PPO01",
            RubegHardwareTypes.SKUP01 => "AX_RUBEZH_08_SU_SKUP01",
            RubegHardwareTypes.PPD01 => "AX_RUBEZH_08_SU_PPD01",
            RubegHardwareTypes.SKAS01 => "AX_RUBEZH_08_SU_SKAS01",
            RubegHardwareTypes.NCED02 => "AX_RUBEZH_08_SU_NCED02",
            RubegHardwareTypes.SKVA01 => "AX_RUBEZH_08_SU_SKVA01",
            RubegHardwareTypes.R020 => "AX_RUBEZH_08_SU_R020",
            RubegHardwareTypes.DKTP => "AX_RUBEZH_08_SU_DKTP",
            RubegHardwareTypes.PUO03 => "AX_RUBEZH_08_SU_PUO03",
            RubegHardwareTypes.SKU01 => "AX_RUBEZH_08_SU_SKU01",
            RubegHardwareTypes.SKASH => "AX_RUBEZH_08_SU_SKASH",
            RubegHardwareTypes.PPKPRUBICON => "AX_RUBEZH_08_SU_PPKPRUBICON",
            RubegHardwareTypes.BIU => "AX_RUBEZH_08_SU_BIU",
            RubegHardwareTypes.KA2RUBICON => "AX_RUBEZH_08_SU_KA2RUBICON",
            RubegHardwareTypes.SKKB => "AX_RUBEZH_08_SU_SKKB",
            RubegHardwareTypes.MBPSD01 => "AX_RUBEZH_08_SU_MBPSD01",
            RubegHardwareTypes.MBPKR03 => "AX_RUBEZH_08_SU_MBPKR03",
            RubegHardwareTypes.MBPDU01 => "AX_RUBEZH_08_SU_MBPDU01",
            RubegHardwareTypes.KD2RUBICON => "AX_RUBEZH_08_SU_KD2RUBICON",
            RubegHardwareTypes.SKPI01 => "AX_RUBEZH_08_SU_SKPI01",
            RubegHardwareTypes.KA1RUBICONMICRO => "AX_RUBEZH_08_SU_KA1RUBICONMICRO",
            RubegHardwareTypes.KA2RUBICONMINI => "AX_RUBEZH_08_SU_KA2RUBICONMINI",
            RubegHardwareTypes.CONTACTID => "AX_RUBEZH_08_SU_CONTACTID",
            RubegHardwareTypes.KRLADOGA => "AX_RUBEZH_08_SU_KRLADOGA",
            RubegHardwareTypes.PUO03R => "AX_RUBEZH_08_SU_PUO03R",
            RubegHardwareTypes.TENZOM => "AX_RUBEZH_08_SU_TENZOM",
            RubegHardwareTypes.KA1ADAPTER => "AX_RUBEZH_08_SU_KA1ADAPTER",
            RubegHardwareTypes.NEVOD => "AX_RUBEZH_08_SU_NEVOD",
            RubegHardwareTypes.UPS08 => "AX_RUBEZH_08_SU_UPS08",
            RubegHardwareTypes.KA2 => "AX_RUBEZH_08_SU_KA2",
            RubegHardwareTypes.SKAU03 => "AX_RUBEZH_08_SU_SKAU03",
            RubegHardwareTypes.KA3 => "AX_RUBEZH_08_SU_KA3",
            RubegHardwareTypes.ATBI01 => "AX_RUBEZH_08_SU_ATBI01",
            RubegHardwareTypes.BREX => "AX_RUBEZH_08_SU_BREX",
            RubegHardwareTypes.NCED06 => "AX_RUBEZH_08_SU_NCED06",
            RubegHardwareTypes.OMEGAPRISMA => "AX_RUBEZH_08_SU_OMEGAPRISMA",
            RubegHardwareTypes.OMEGAIMPULS => "AX_RUBEZH_08_SU_OMEGAIMPULS",
            RubegHardwareTypes.SKAS06 => "AX_RUBEZH_08_SU_SKAS06",
            RubegHardwareTypes.NCTRAIN01_16 => "AX_RUBEZH_08_SU_NCTRAIN01_16",
            RubegHardwareTypes.IDPKR01D => "AX_RUBEZH_08_SU_IDPKR01D",
            RubegHardwareTypes.BIS02 => "AX_RUBEZH_08_SU_BIS02",
            RubegHardwareTypes.MICROS101 => "AX_RUBEZH_08_SU_MICROS101",
            RubegHardwareTypes.SKAS06MODULE => "AX_RUBEZH_08_SU_SKAS06MODULE",
            RubegHardwareTypes.MBPSF04 => "AX_RUBEZH_08_SU_MBPSF04",
            RubegHardwareTypes.SHKU => "AX_RUBEZH_08_SU_SHKU",
            _ => default
        };

        // Catches the null from the discard arm. No arm above returns an empty string, so in
        // practice this is a null check.
        if (string.IsNullOrEmpty(typeName))
        {
            // Logs the raw number rather than an enum name, since the number may not match any
            // member.
            _logger.LogWarning(Driver.LogId, "[{0}] Hardware type not specified. Type: {1}", nameof(GrubberApi), rubezhSu.HardwareType);
            // An out parameter must be assigned on every return path, so config gets its default
            // before failing; callers must check the returned flag before using it.
            config = default;
            // Returning here means no property map is built, so an unknown type never produces a
            // partly filled Config.
            return false;
        }

        // These fields are taken from every record, whatever its class. hardware_type stores the
        // raw number, not the enum or the type name chosen above. version joins two parts with a
        // dot, e.g. Version 3 and Subversion 12 give "3.12". It is the only value turned into a
        // string here; the others are stored boxed as read.
        var commonSettings = new Dictionary<string, object>
        {
            { "hardware_type", rubezhSu.HardwareType }, 
            { "serial", rubezhSu.Serial }, 
            { "version", $"{rubezhSu.Version}.{rubezhSu.Subversion}" },
            { "hardware_flags", rubezhSu.HardwareFlags }
        };
        // Common settings sit under a single key as a nested IxrarenSettings instead of being
        // flattened into this map. Dictionary.Add throws ArgumentException on a duplicate key, so
        // every key added in the cases below must differ from su_common_settings and from every
        // other key added for the same record.
        var typeProperties = new Dictionary<string, object>
        {
            { "su_common_settings", new IxrarenSettings<object>(commonSettings) }
        };
        // Chooses extra keys by the record's runtime class, testing cases top to bottom and taking
        // the first match. This choice is independent of the type name picked above: the name
        // follows the HardwareType number, while the keys follow the object's class. There is no
        // default branch, so a class with no case here adds nothing and the map keeps only
        // su_common_settings.
        switch(rubezhSu)
        {
            // Two readers are copied with the same eight fields each, under rdr1 and rdr2
            // prefixes, plus su_sk01_full_tm_code. That is 17 keys, so the map holds 18 entries
            // for this class.
            case RubezhSuSk01 su:
                typeProperties.Add("su_sk01_rdr1_type", su.Reader1.Type);
                typeProperties.Add("su_sk01_rdr1_mode", su.Reader1.Mode);
                typeProperties.Add("su_sk01_rdr1_standalone_mode_pin_code", su.Reader1.StandaloneModePinCode);
                typeProperties.Add("su_sk01_rdr1_arm_disarm_device", su.Reader1.ArmDisarmDevice);
                typeProperties.Add("su_sk01_rdr1_owner_zone", su.Reader1.OwnerZone);
                typeProperties.Add("su_sk01_rdr1_invert_owner_zone", su.Reader1.InvertOwnerZone);
                typeProperties.Add("su_sk01_rdr1_lock_time", su.Reader1.LockTime);
                typeProperties.Add("su_sk01_rdr1_door_time", su.Reader1.DoorTime);
                typeProperties.Add("su_sk01_rdr2_type", su.Reader2.Type);
                typeProperties.Add("su_sk01_rdr2_mode", su.Reader2.Mode);
                typeProperties.Add("su_sk01_rdr2_standalone_mode_pin_code", su.Reader2.StandaloneModePinCode);
                typeProperties.Add("su_sk01_rdr2_arm_disarm_device", su.Reader2.ArmDisarmDevice);
                typeProperties.Add("su_sk01_rdr2_owner_zone", su.Reader2.OwnerZone);
                typeProperties.Add("su_sk01_rdr2_invert_owner_zone", su.Reader2.InvertOwnerZone);
                typeProperties.Add("su_sk01_rdr2_lock_time", su.Reader2.LockTime);
                typeProperties.Add("su_sk01_rdr2_door_time", su.Reader2.DoorTime);
                typeProperties.Add("su_sk01_full_tm_code", su.FullTmCode);
                break;
            // Only the four train type values are copied, each as its own flat key.
            case RubezhSuNcTrain01 su:
                typeProperties.Add("su_nctrain01_train1_type", su.Train1Type);
                typeProperties.Add("su_nctrain01_train2_type", su.Train2Type);
                typeProperties.Add("su_nctrain01_train3_type", su.Train3Type);
                typeProperties.Add("su_nctrain01_train4_type", su.Train4Type);
                break;
            // Adds 15 flat keys: three functions, each with an RS program number, then the
            // indication, lock, door and exit-button settings and the two times. The
            // rsprogram_number keys read the FunctionNRsNumber properties, so key text and
            // property names do not match one to one.
            case RubezhSuCrd02 su:
                typeProperties.Add("su_crd02_function1", su.Function1);
                typeProperties.Add("su_crd02_function2", su.Function2);
                typeProperties.Add("su_crd02_function3", su.Function3);
                typeProperties.Add("su_crd02_function1_rsprogram_number", su.Function1RsNumber);
                typeProperties.Add("su_crd02_function2_rsprogram_number", su.Function2RsNumber);
                typeProperties.Add("su_crd02_function3_rsprogram_number", su.Function3RsNumber);
                typeProperties.Add("su_crd02_indication_mode", su.IndicationMode);
                typeProperties.Add("su_crd02_lock_type", su.LockType);
                typeProperties.Add("su_crd02_auto_lock_off", su.AutoLockOff);
                typeProperties.Add("su_crd02_door_sensor_type", su.DoorSensorType);
                typeProperties.Add("su_crd02_exit_button_type", su.ExitButtonType);
                typeProperties.Add("su_crd02_burglary_disable", su.BurglaryDisable);
                typeProperties.Add("su_crd02_standalone_mode_access_disable", su.StandaloneModeAccessDisable);
                typeProperties.Add("su_crd02_lock_time", su.LockTime);
                typeProperties.Add("su_crd02_door_time", su.DoorTime);
                break;
            // Adds four flat keys; su_nclb01_e_mem_block reads EMemBlock.
            case RubezhSuNclb01 su:
                typeProperties.Add("su_nclb01_frame_size", su.FrameSize);
                typeProperties.Add("su_nclb01_e_mem_block", su.EMemBlock);
                typeProperties.Add("su_nclb01_lb_version", su.LbVersion);
                typeProperties.Add("su_nclb01_frame_half", su.FrameHalf);
                break;
            // Same layout as the Crd02 case but with four functions, their RS program numbers and
            // the indication mode, nine keys in all. The lock, door and time settings of Crd02 are
            // not copied for this class. Every key uses the su_crd02k prefix, so none clashes with
            // a Crd02 key.
            case RubezhSuCrd02K su:
                typeProperties.Add("su_crd02k_function1", su.Function1);
                typeProperties.Add("su_crd02k_function2", su.Function2);
                typeProperties.Add("su_crd02k_function3", su.Function3);
                typeProperties.Add("su_crd02k_function4", su.Function4);
                typeProperties.Add("su_crd02k_function1_rsprogram_number", su.Function1RsNumber);
                typeProperties.Add("su_crd02k_function2_rsprogram_number", su.Function2RsNumber);
                typeProperties.Add("su_crd02k_function3_rsprogram_number", su.Function3RsNumber);
                typeProperties.Add("su_crd02k_function4_rsprogram_number", su.Function4RsNumber);
                typeProperties.Add("su_crd02k_indication_mode", su.IndicationMode);
                break;
            // Adds three flat keys: work mode, backlight mode and the zone list flag.
            case RubezhSuPuo02 su:
                typeProperties.Add("su_puo02_work_mode", su.WorkMode);
                typeProperties.Add("su_puo02_backlight_mode", su.BacklightMode);
                typeProperties.Add("su_puo02_zone_list_disable", su.ZoneListDisable);
                break;
            // Adds five flat keys; su_pu02_r_console reads RConsole.
            case RubezhSuPu02 su:
                typeProperties.Add("su_pu02_backlight_mode", su.BacklightMode);
                typeProperties.Add("su_pu02_operator_mode", su.OperatorMode);
                typeProperties.Add("su_pu02_r_console", su.RConsole);
                typeProperties.Add("su_pu02_zone_list_on_rights", su.ZoneListOnRights);
                typeProperties.Add("su_pu02_only_tco_alarm", su.OnlyTcoAlarm);
                break;
            // Adds silence mode, the e-block change flag, the e-block and brightness. The Ppd01
            // and R020 cases below copy similar fields under their own prefixes.
            case RubezhSuBis01 su:
                typeProperties.Add("su_bis01_silence_mode", su.SilenceMode);
                typeProperties.Add("su_bis01_e_block_changed", su.EBlockChanged);
                typeProperties.Add("su_bis01_e_block", su.EBlock);
                typeProperties.Add("su_bis01_brightness", su.Brightness);
                break;
            // Unlike every other case, each of the eight trains gets its own dictionary of time,
            // short-control and break-control values. Each one is wrapped in IxrarenSettings
            // further down and stored under one key per train. The inner keys still carry the
            // train number, e.g. su_nctrain03_train3_time.
            case RubezhSuNcTrain03 su:
                var train1 = new Dictionary<string, object>
                {
                    { "su_nctrain03_train1_time", su.Train1.Time }, 
                    { "su_nctrain03_train1_short_control", su.Train1.ShortControl }, 
                    { "su_nctrain03_train1_break_control", su.Train1.BreakControl }
                };
     
                // Built exactly like train1 but from su.Train2, with train2 in every key; trains 3
                // to 8 below repeat the pattern.
                var train2 = new Dictionary<string, object>
                {
                    { "su_nctrain03_train2_time", su.Train2.Time }, 
                    { "su_nctrain03_train2_short_control", su.Train2.ShortControl }, 
                    { "su_nctrain03_train2_break_control", su.Train2.BreakControl }
                };

                var train3 = new Dictionary<string, object>
                {
                    { "su_nctrain03_train3_time", su.Train3.Time }, 
                    { "su_nctrain03_train3_short_control", su.Train3.ShortControl }, 
                    { "su_nctrain03_train3_break_control", su.Train3.BreakControl }
                };

                var train4 = new Dictionary<string, object>
                {
                    { "su_nctrain03_train4_time", su.Train4.Time }, 
                    { "su_nctrain03_train4_short_control", su.Train4.ShortControl }, 
                    { "su_nctrain03_train4_break_control", su.Train4.BreakControl }
                };

                var train5 = new Dictionary<string, object>
                {
                    { "su_nctrain03_train5_time", su.Train5.Time }, 
                    { "su_nctrain03_train5_short_control", su.Train5.ShortControl }, 
                    { "su_nctrain03_train5_break_control", su.Train5.BreakControl }
                };

                var train6 = new Dictionary<string, object>
                {
                    { "su_nctrain03_train6_time", su.Train6.Time }, 
                    { "su_nctrain03_train6_short_control", su.Train6.ShortControl }, 
                    { "su_nctrain03_train6_break_control", su.Train6.BreakControl }
                };

                var train7 = new Dictionary<string, object>
                {
                    { "su_nctrain03_train7_time", su.Train7.Time }, 
                    { "su_nctrain03_train7_short_control", su.Train7.ShortControl }, 
                    { "su_nctrain03_train7_break_control", su.Train7.BreakControl }
                };

                var train8 = new Dictionary<string, object>
                {
                    { "su_nctrain03_train8_time", su.Train8.Time }, 
                    { "su_nctrain03_train8_short_control", su.Train8.ShortControl }, 
                    { "su_nctrain03_train8_break_control", su.Train8.BreakControl }
                };

                // Wraps each inner dictionary the same way the common settings were wrapped. That
                // gives eight nested entries plus su_common_settings, nine top-level keys in all.
                typeProperties.Add("su_nctrain03_train1_settings", new IxrarenSettings<object>(train1));
                typeProperties.Add("su_nctrain03_train2_settings", new IxrarenSettings<object>(train2));
                typeProperties.Add("su_nctrain03_train3_settings", new IxrarenSettings<object>(train3));
                typeProperties.Add("su_nctrain03_train4_settings", new IxrarenSettings<object>(train4));
                typeProperties.Add("su_nctrain03_train5_settings", new IxrarenSettings<object>(train5));
                typeProperties.Add("su_nctrain03_train6_settings", new IxrarenSettings<object>(train6));
                typeProperties.Add("su_nctrain03_train7_settings", new IxrarenSettings<object>(train7));
                typeProperties.Add("su_nctrain03_train8_settings", new IxrarenSettings<object>(train8));
                break;
            // Matches without declaring a variable and leaves the map unchanged. The result is the
            // same as having no case: the Config still gets its type name and the common settings.
            case RubezhSuSkau01:
                break;
            // Adds six functions, each followed at once by its RS program number, then the lock
            // time and three flags, 16 flat keys in all.
            case RubezhSuSkusk01R su:
                typeProperties.Add("su_skusk01r_function1", su.Function1);
                typeProperties.Add("su_skusk01r_function1_rsprogram_number", su.Function1RsNumber);
                typeProperties.Add("su_skusk01r_function2", su.Function2);
                typeProperties.Add("su_skusk01r_function2_rsprogram_number", su.Function2RsNumber);
                typeProperties.Add("su_skusk01r_function3", su.Function3);
                typeProperties.Add("su_skusk01r_function3_rsprogram_number", su.Function3RsNumber);
                typeProperties.Add("su_skusk01r_function4", su.Function4);
                typeProperties.Add("su_skusk01r_function4_rsprogram_number", su.Function4RsNumber);
                typeProperties.Add("su_skusk01r_function5", su.Function5);
                typeProperties.Add("su_skusk01r_function5_rsprogram_number", su.Function5RsNumber);
                typeProperties.Add("su_skusk01r_function6", su.Function6);
                typeProperties.Add("su_skusk01r_function6_rsprogram_number", su.Function6RsNumber);
                typeProperties.Add("su_skusk01r_lock_time", su.LockTime);
                typeProperties.Add("su_skusk01r_relay1_off_on_door_open", su.Relay1OffOnDoorOpen);
                typeProperties.Add("su_skusk01r_on_change_input_event", su.OnChangeInputEvent);
                typeProperties.Add("su_skusk01r_disable_authorization_error", su.DisableAuthorizationError);
                break;
            // Adds four keys. su_ppo01_relay reads RelayMode, so the key and property names
            // differ.
            case RubezhSuPpo01 su:
                typeProperties.Add("su_ppo01_additional_ppo", su.AdditionalPpo);
                typeProperties.Add("su_ppo01_full_tm_code_enable", su.FullTmCodeEnable);
                typeProperties.Add("su_ppo01_related_aspt_id", su.RelatedAsptId);
                typeProperties.Add("su_ppo01_relay", su.RelayMode);
                break;
            // Adds five flat keys, including a related ASPT id, which the Ppo01 case also copies
            // under its own prefix.
            case RubezhSuSkup01 su:
                typeProperties.Add("su_skup01_outs_number", su.OutsNumber);
                typeProperties.Add("su_skup01_out_run_checking_disable", su.OutRunCheckingDisable);
                typeProperties.Add("su_skup01_item_number", su.ItemNumber);
                typeProperties.Add("su_skup01_weight_sensor_disable", su.WeightSensorDisable);
                typeProperties.Add("su_skup01_related_aspt_id", su.RelatedAsptId);
                break;
            // Adds seven keys; su_ppd01_relay1 and su_ppd01_relay2 read Relay1Mode and Relay2Mode.
            case RubezhSuPpd01 su:
                typeProperties.Add("su_ppd01_silence_mode", su.SilenceMode);
                typeProperties.Add("su_ppd01_lockout_enable", su.LockoutEnable);
                typeProperties.Add("su_ppd01_e_block_changed", su.EBlockChanged);
                typeProperties.Add("su_ppd01_e_block", su.EBlock);
                typeProperties.Add("su_ppd01_brightness", su.Brightness);
                typeProperties.Add("su_ppd01_relay1", su.Relay1Mode);
                typeProperties.Add("su_ppd01_relay2", su.Relay2Mode);
                break;
            // Four inputs each contribute a type and an averaging value, eight keys in all.
            case RubezhSuSkas01 su:
                typeProperties.Add("su_skas01_input1_type", su.Input1.Type);
                typeProperties.Add("su_skas01_input1_averaging", su.Input1.Averaging);
                typeProperties.Add("su_skas01_input2_type", su.Input2.Type);
                typeProperties.Add("su_skas01_input2_averaging", su.Input2.Averaging);
                typeProperties.Add("su_skas01_input3_type", su.Input3.Type);
                typeProperties.Add("su_skas01_input3_averaging", su.Input3.Averaging);
                typeProperties.Add("su_skas01_input4_type", su.Input4.Type);
                typeProperties.Add("su_skas01_input4_averaging", su.Input4.Averaging);
                break;
            // Four relays with three values each give 12 keys. Each key names its relay number and
            // reads the matching Relay1 to Relay4 object.
            case RubezhSuNced02 su:
                typeProperties.Add("su_nced02_relay1_on_connect_lost_state", su.Relay1.OnConnectLostState);
                typeProperties.Add("su_nced02_relay1_short_control_disable", su.Relay1.ShortControlDisable);
                typeProperties.Add("su_nced02_relay1_break_control_disable", su.Relay1.BreakControlDisable);
                typeProperties.Add("su_nced02_relay2_on_connect_lost_state", su.Relay2.OnConnectLostState);
                typeProperties.Add("su_nced02_relay2_short_control_disable", su.Relay2.ShortControlDisable);
                typeProperties.Add("su_nced02_relay2_break_control_disable", su.Relay2.BreakControlDisable);
                typeProperties.Add("su_nced02_relay3_on_connect_lost_state", su.Relay3.OnConnectLostState);
                typeProperties.Add("su_nced02_relay3_short_control_disable", su.Relay3.ShortControlDisable);
                typeProperties.Add("su_nced02_relay3_break_control_disable", su.Relay3.BreakControlDisable);
                typeProperties.Add("su_nced02_relay4_on_connect_lost_state", su.Relay4.OnConnectLostState);
                typeProperties.Add("su_nced02_relay4_short_control_disable", su.Relay4.ShortControlDisable);
                typeProperties.Add("su_nced02_relay4_break_control_disable", su.Relay4.BreakControlDisable);
                break;
            // Copies only the baud rate and the sensor count.
            case RubezhSuSkva01 su:
                typeProperties.Add("su_skva01_baudrate", su.Baudrate);
                typeProperties.Add("su_skva01_sensor_count", su.SensorCount);
                break;
            // Adds seven keys: the e-block change flag, the user config load flag, the e-block,
            // and two functions with their RS program numbers.
            case RubezhSuR020 su:
                typeProperties.Add("su_r020_e_block_changed", su.EBlockChanged);
                typeProperties.Add("su_r020_user_config_load", su.UserConfigLoad);
                typeProperties.Add("su_r020_e_block", su.EBlock);
                typeProperties.Add("su_r020_function1", su.Function1);
                typeProperties.Add("su_r020_function1_rsprogram_number", su.Function1RsNumber);
                typeProperties.Add("su_r020_function2", su.Function2);
                typeProperties.Add("su_r020_function2_rsprogram_number", su.Function2RsNumber);
                break;
            // Adds 14 keys. The function keys read FunctionButton1 to FunctionButton4, not
            // Function1 to Function4, while the rsprogram keys read Function1RsNumber to
            // Function4RsNumber.
            case RubezhSuPuo03 su:
                typeProperties.Add("su_puo03_work_mode", su.WorkMode);
                typeProperties.Add("su_puo03_backlight_mode", su.BacklightMode);
                typeProperties.Add("su_puo03_zone_list_disable", su.ZoneListDisable);
                typeProperties.Add("su_puo03_display_alarm_msg", su.DisplayAlarmMsg);
                typeProperties.Add("su_puo03_without_menu", su.WithoutMenu);
                typeProperties.Add("su_puo03_zone_status", su.ZoneStatus);
                typeProperties.Add("su_puo03_function1", su.FunctionButton1);
                typeProperties.Add("su_puo03_function1_rsprogram_number", su.Function1RsNumber);
                typeProperties.Add("su_puo03_function2", su.FunctionButton2);
                typeProperties.Add("su_puo03_function2_rsprogram_number", su.Function2RsNumber);
                typeProperties.Add("su_puo03_function3", su.FunctionButton3);
                typeProperties.Add("su_puo03_function3_rsprogram_number", su.Function3RsNumber);
                typeProperties.Add("su_puo03_function4", su.FunctionButton4);
                typeProperties.Add("su_puo03_function4_rsprogram_number", su.Function4RsNumber);
                break;
            // Adds five keys. su_sku01_ip_address reads the Ip property, and its value is stored
            // as read, with no conversion here.
            case RubezhSuSku01 su:
                typeProperties.Add("su_sku01_function1", su.Function1);
                typeProperties.Add("su_sku01_function1_rsprogram_number", su.Function1RsNumber);
                typeProperties.Add("su_sku01_function2", su.Function2);
                typeProperties.Add("su_sku01_function2_rsprogram_number", su.Function2RsNumber);
                typeProperties.Add("su_sku01_ip_address", su.Ip);
                break;
            // Adds two flat keys: line break registration and relay control.
            case RubezhSuSkash su:
                typeProperties.Add("su_skash_break_line_reg", su.BreakLineReg);
                typeProperties.Add("su_skash_relay_control", su.RelayControl);
                break;
            // Adds three flat keys: check time, check event registration and the sound flag.
            case RubezhSuSkkb su:
                typeProperties.Add("su_skkb_check_time", su.CheckTime);
                typeProperties.Add("su_skkb_check_event_reg", su.CheckEventReg);
                typeProperties.Add("su_skkb_sound_disable", su.SoundDisable);
                break;
            // Adds the Nevod type plus six channel scales, seven keys in all.
            case RubezhSuNevod su:
                typeProperties.Add("su_nevod_type", su.NevodType);
                typeProperties.Add("su_nevod_channel1_scale", su.Channel1Scale);
                typeProperties.Add("su_nevod_channel2_scale", su.Channel2Scale);
                typeProperties.Add("su_nevod_channel3_scale", su.Channel3Scale);
                typeProperties.Add("su_nevod_channel4_scale", su.Channel4Scale);
                typeProperties.Add("su_nevod_channel5_scale", su.Channel5Scale);
                typeProperties.Add("su_nevod_channel6_scale", su.Channel6Scale);
                break;
        }

        // Reached only after a type name was found. The Config gets that name, the property map
        // built above and an empty child array from Array.Empty, which reuses one shared instance
        // instead of allocating.
        config = new Config("", typeName, typeProperties, Array.Empty<Config>());
        // A true result only means a type name was found; it does not show whether any
        // class-specific keys were added.
        return true;
    }
}
