/*
 * Turns four device configuration structs, for card readers, doors, alarm inputs and alarm
 * outputs, into ApiUnit values with a type tag and a parameter dictionary, and merges edited
 * settings back into those structs. The keys each CreateUnit writes are the keys the matching
 * Merge reads, so a key renamed on one side must be renamed on the other. Byte and enum fields are
 * exposed as int and bools come from the SDK yes/no enum, while Merge reads them back in the
 * field's own width and casts to the field's enum. Each Merge returns a copy made with a with
 * expression, leaving the passed struct unchanged.
 */
using dralaria.driver.hikvision.acs.module.api.models;
using dralaria.primitives.poco.interfaces;
using HikSDKWrapper;
using System.Collections.Generic;
using static dralaria.driver.hikvision.acs.module.api.extensions.ApiExtensions;

namespace dralaria.driver.hikvision.acs.module.api.extensions;

internal static class ConfigurationExtensions
{
    /// <summary>
    /// The reader description becomes the unit name and the reader has no children. param_number,
    /// param_type_name and param_invert_direction are output only: Merge never reads them, and
    /// param_invert_direction is always false here.
    /// </summary>
    public static ApiUnit CreateUnit(this NET_DVR_CARD_READER_CFG_V50 config, int number)
    {
        return new ApiUnit(
            config.byCardReaderDescription.ByteArrayToString(),
            "AX_HIKVISION_ACS_READER",
            new Dictionary<string, object>
            {
                ["param_number"]                   = number,
                ["param_type_name"]                = config.byCardReaderType.ToString(),
                ["param_error_polarity"]           = (int)config.byErrorLedPolarity,
                ["param_buzzer_polarity"]          = (int)config.byBuzzerPolarity,
                ["param_ok_polarity"]              = (int)config.byOkLedPolarity,
                ["param_swipe_interval"]           = (int)config.bySwipeInterval,
                ["param_pass_interval"]            = (int)config.byPressTimeout,
                ["param_swipe_fail_times"]         = (int)config.byMaxReadCardFailNum,
                ["param_offline_time"]             = (int)config.byOfflineCheckTime,
                ["param_enable"]                   = config.byEnable.ToBool(),
                ["param_fail_limit_check"]         = config.byEnableFailAlarm.ToBool(),
                ["param_tamper"]                   = config.byEnableTamperCheck.ToBool(),
                ["param_fp_rec_level"]             = (int)config.byFingerPrintCheckLevel,
                ["param_face_rec_interval"]        = (int)config.byFaceRecogizeInterval,
                ["param_human_detection"]          = (int)config.byLivingBodyDetect,
                ["param_face_1to1_msl"]            = (int)config.byFaceMatch1SecurityLevel,
                ["param_face_1to_n_msl"]           = (int)config.byFaceMatchNSecurityLevel,
                ["param_face_live_detection_level"] = (int)config.byLiveDetLevelSet,
                ["param_face_rec_environment_mode"] = (int)config.byEnvirMode,
                ["param_face_rec_timeout"]         = (int)config.byFaceRecogizeTimeOut,
                ["param_face_rec_quality"]         = (int)config.byFaceQuality,
                ["param_card_reversing"]           = config.byEnableReverseCardNo.ToBool(),
                ["param_face_1to1_threshold"]      = (int)config.byFaceMatchThreshold1,
                ["param_face_1to_n_threshold"]     = (int)config.byFaceMatchThresholdN,
                ["param_invert_direction"]         = false
            },
            []);
    }
    
    /// <summary>
    /// Door units carry the caller-supplied children. The name appears both as the unit name and as
    /// param_name, and the three passwords are exposed as decoded strings.
    /// </summary>
    public static ApiUnit CreateUnit(this NET_DVR_DOOR_CFG config, int number, IReadOnlyCollection<ApiUnit> children)
    {
        return new ApiUnit(
            config.byDoorName.ByteArrayToString(),
            "AX_HIKVISION_ACS_DOOR",
            new Dictionary<string, object>
            {
                ["param_number"]                       = number,
                ["param_name"]                         = config.byDoorName.ByteArrayToString(),
                ["param_magnetic"]                     = (int)config.byMagneticType,
                ["param_exit_button_type"]             = (int)config.byOpenButtonType,
                ["param_open_duration"]                = (int)config.byOpenDuration,
                ["param_disability_cards_open_duration"] = (int)config.byDisabledOpenDuration,
                ["param_duress_password"]              = config.byStressPassword.ByteArrayToString(),
                ["param_super_password"]               = config.bySuperPassword.ByteArrayToString(),
                ["param_dismiss_password"]             = config.byUnlockPassword.ByteArrayToString(),
                ["param_alarm_timeout"]                = (int)config.byMagneticAlarmTimeout,
                ["param_enable_locking_when_closed"]   = config.byEnableDoorLock.ToBool(),
                ["param_enable_leader_card"]           = config.byEnableLeaderCard.ToBool(),
                ["param_leader_card_open_duration"]    = (int)config.dwLeaderCardOpenDuration
            }, children);
    }
    
    /// <summary>
    /// Alarm input units have no children; the matching Merge reads detector type back as ushort
    /// and the other fields as byte.
    /// </summary>
    public static ApiUnit CreateUnit(this NET_DVR_ALARMIN_PARAM_V50 config, int number)
    {
        return new ApiUnit(
            config.byName.ByteArrayToString(),
            "AX_HIKVISION_ACS_INPUT",
            new Dictionary<string, object>
            {
                ["param_number"]       = number,
                ["param_name"]         = config.byName.ByteArrayToString(),
                ["param_detector_type"] = (int)config.wDetectorType,
                ["param_zone_type"]    = (int)config.byType,
                ["param_sensitivity"]  = (int)config.bySensitivityParam
            }, []);
    }
    
    /// <summary>
    /// Alarm output units have no children and expose only the number, name and output delay.
    /// </summary>
    public static ApiUnit CreateUnit(this NET_DVR_ALARMOUT_PARAM config, int number)
    {
        return new ApiUnit(
            config.byName.ByteArrayToString(),
            "AX_HIKVISION_ACS_OUTPUT",
            new Dictionary<string, object>
            {
                ["param_number"]       = number,
                ["param_name"]         = config.byName.ByteArrayToString(),
                ["param_output_delay"] = (int)config.wDelay
            }, []);
    }
    
    /// <summary>
    /// For each field, the current struct value is passed to Get as the fallback, and for the
    /// string settings a null result keeps the existing byte array. Names are re-encoded into
    /// 32-byte and passwords into 8-byte zero-padded buffers, so a nine-character ASCII password
    /// keeps only its first eight characters. param_number is not read.
    /// </summary>
    public static NET_DVR_DOOR_CFG Merge(this NET_DVR_DOOR_CFG cfg, ISettings settings)
    {
        return cfg with
               {
                   byDoorName            = settings.Get<string?>("param_name")?.StringToByteArray(32)            ?? cfg.byDoorName,
                   byMagneticType        = (CommonInputMode)settings.Get("param_magnetic", (byte)cfg.byMagneticType),
                   byOpenButtonType      = (CommonInputMode)settings.Get("param_exit_button_type", (byte)cfg.byOpenButtonType),
                   byOpenDuration        = settings.Get("param_open_duration", cfg.byOpenDuration),
                   byDisabledOpenDuration = settings.Get("param_disability_cards_open_duration", cfg.byDisabledOpenDuration),
                   byStressPassword      = settings.Get<string?>("param_duress_password")?.StringToByteArray(8)  ?? cfg.byStressPassword,
                   bySuperPassword       = settings.Get<string?>("param_super_password")?.StringToByteArray(8)   ?? cfg.bySuperPassword,
                   byUnlockPassword      = settings.Get<string?>("param_dismiss_password")?.StringToByteArray(8) ?? cfg.byUnlockPassword,
                   byMagneticAlarmTimeout = settings.Get("param_alarm_timeout", cfg.byMagneticAlarmTimeout),
                   byEnableDoorLock      = settings.Get("param_enable_locking_when_closed", cfg.byEnableDoorLock.ToBool()).ToEnum(),
                   byEnableLeaderCard    = settings.Get("param_enable_leader_card", cfg.byEnableLeaderCard.ToBool()).ToEnum(),
                   dwLeaderCardOpenDuration = settings.Get("param_leader_card_open_duration", cfg.dwLeaderCardOpenDuration)
               };
    }

    /// <summary>
    /// Mirrors CreateUnit for readers except for its output-only keys. Polarity, recognition level,
    /// detection, match level, liveness and environment settings are read as byte and cast to their
    /// enums, and the boolean settings go through ToBool for the fallback and ToEnum for the stored
    /// value.
    /// </summary>
    public static NET_DVR_CARD_READER_CFG_V50 Merge(this NET_DVR_CARD_READER_CFG_V50 cfg, ISettings settings)
    {
        // Fields not named here, such as the reader type and description, are copied unchanged
        // from cfg.
        return cfg with
               {
                   byErrorLedPolarity         = (Polarity)settings.Get("param_error_polarity", (byte)cfg.byErrorLedPolarity),
                   byBuzzerPolarity           = (Polarity)settings.Get("param_buzzer_polarity", (byte)cfg.byBuzzerPolarity),
                   byOkLedPolarity            = (Polarity)settings.Get("param_ok_polarity", (byte)cfg.byOkLedPolarity),
                   bySwipeInterval            = settings.Get("param_swipe_interval", cfg.bySwipeInterval),
                   byPressTimeout             = settings.Get("param_pass_interval", cfg.byPressTimeout),
                   byMaxReadCardFailNum       = settings.Get("param_swipe_fail_times", cfg.byMaxReadCardFailNum),
                   byOfflineCheckTime         = settings.Get("param_offline_time", cfg.byOfflineCheckTime),
                   byEnable                   = settings.Get("param_enable", cfg.byEnable.ToBool()).ToEnum(),
                   byEnableFailAlarm          = settings.Get("param_fail_limit_check", cfg.byEnableFailAlarm.ToBool()).ToEnum(),
                   byEnableTamperCheck        = settings.Get("param_tamper", cfg.byEnableTamperCheck.ToBool()).ToEnum(),
                   byFingerPrintCheckLevel    = (FPRecognitionLevel)settings.Get("param_fp_rec_level", (byte)cfg.byFingerPrintCheckLevel),
                   byFaceRecogizeInterval     = settings.Get("param_face_rec_interval", cfg.byFaceRecogizeInterval),
                   byLivingBodyDetect         = (HumanDetection)settings.Get("param_human_detection", (byte)cfg.byLivingBodyDetect),
                   byFaceMatch1SecurityLevel  = (FaceMatchLevel)settings.Get("param_face_1to1_msl", (byte)cfg.byFaceMatch1SecurityLevel),
                   byFaceMatchNSecurityLevel  = (FaceMatchLevel)settings.Get("param_face_1to_n_msl", (byte)cfg.byFaceMatchNSecurityLevel),
                   byLiveDetLevelSet          = (LiveDetectLevel)settings.Get("param_face_live_detection_level", (byte)cfg.byLiveDetLevelSet),
                   byEnvirMode                = (EnvirMode)settings.Get("param_face_rec_environment_mode", (byte)cfg.byEnvirMode),
                   byFaceRecogizeTimeOut      = settings.Get("param_face_rec_timeout", cfg.byFaceRecogizeTimeOut),
                   byFaceQuality              = settings.Get("param_face_rec_quality", cfg.byFaceQuality),
                   byEnableReverseCardNo      = settings.Get("param_card_reversing", cfg.byEnableReverseCardNo.ToBool()).ToEnum(),
                   byFaceMatchThreshold1      = settings.Get("param_face_1to1_threshold", cfg.byFaceMatchThreshold1),
                   byFaceMatchThresholdN      = settings.Get("param_face_1to_n_threshold", cfg.byFaceMatchThresholdN)
               };
    }
    
    /// <summary>
    /// The name is re-encoded into a 32-byte buffer only when the setting is present; detector type
    /// is read as ushort, and zone type and sensitivity as byte, before the enum casts.
    /// </summary>
    public static NET_DVR_ALARMIN_PARAM_V50 Merge(this NET_DVR_ALARMIN_PARAM_V50 cfg, ISettings settings)
    {
        return cfg with
               {
                   byName              = settings.Get<string?>("param_name")?.StringToByteArray(32) ?? cfg.byName,
                   wDetectorType       = (DetectorType)settings.Get("param_detector_type", (ushort)cfg.wDetectorType),
                   byType              = (ZoneTypesEnum)settings.Get("param_zone_type", (byte)cfg.byType),
                   bySensitivityParam  = (AlarmInSensivity)settings.Get("param_sensitivity", (byte)cfg.bySensitivityParam)
               };
    }
    
    /// <summary>
    /// Only the name and output delay can change; the unit's param_number is not read here.
    /// </summary>
    public static NET_DVR_ALARMOUT_PARAM Merge(this NET_DVR_ALARMOUT_PARAM cfg, ISettings settings)
    {
        return cfg with
               {
                   byName = settings.Get<string?>("param_name")?.StringToByteArray(32) ?? cfg.byName,
                   wDelay = settings.Get("param_output_delay", cfg.wDelay)
               };
    }
}
