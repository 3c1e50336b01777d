/*
 * Defines the string codes for driver actions as public constants: arming and disarming, remote
 * control, work and learn modes, power, config sending, alarm handling, thresholds, setup, zone
 * switching and brightness levels. Because they are const, their values are compiled into every
 * assembly that uses them, so changing a value means rebuilding those callers.
 */
namespace dralaria.driver.forteza.module.consts;

/// <summary>
/// Описание действий
/// </summary>
public class Actions
{
    public const string ARM = "ARM";
    public const string DISARM = "DISARM";
    public const string REMOTE_CONTROL = "REMOTE_CONTROL";
    public const string WORK_MODE = "WORK_MODE";
    public const string LEARN_MODE = "LEARN_MODE";
    /// <summary>
    /// The value differs from the constant's name, so anything that matches on the string must use
    /// ENABLE_AE; the same holds for UNSET_POWER just below.
    /// </summary>
    public const string SET_POWER = @"ENABLE_AE";
    public const string UNSET_POWER = @"DISABLE_AE";
    public const string SEND_CFG = @"SEND_CFG";
    public const string HANDLE_ALARMS = @"HANDLE_ALARMS";
    public const string MODE = @"MODE";
    public const string TRESHOLD = @"TRESHOLD";
    public const string SETUP = @"SETUP";
    /// <summary>
    /// Brightness is covered by eleven fixed codes from 0 to 100 in steps of 10; there is no code
    /// for a value in between.
    /// </summary>
    public const string SET_BRIGHTNESS_0 = @"SET_BRIGHTNESS_0";
    public const string SET_BRIGHTNESS_10 = @"SET_BRIGHTNESS_10";
    public const string SET_BRIGHTNESS_20 = @"SET_BRIGHTNESS_20";
    public const string SET_BRIGHTNESS_30 = @"SET_BRIGHTNESS_30";
    public const string SET_BRIGHTNESS_40 = @"SET_BRIGHTNESS_40";
    public const string SET_BRIGHTNESS_50 = @"SET_BRIGHTNESS_50";
    public const string SET_BRIGHTNESS_60 = @"SET_BRIGHTNESS_60";
    public const string SET_BRIGHTNESS_70 = @"SET_BRIGHTNESS_70";
    public const string SET_BRIGHTNESS_80 = @"SET_BRIGHTNESS_80";
    public const string SET_BRIGHTNESS_90 = @"SET_BRIGHTNESS_90";
    public const string SET_BRIGHTNESS_100 = @"SET_BRIGHTNESS_100";
    public const string SET_WORK_MODE = @"SET_WORK_MODE";
    public const string SET_ADJUST_MODE = @"SET_ADJUST_MODE";
    public const string ON_ZONE = @"ON_ZONE";
    public const string OFF_ZONE = @"OFF_ZONE";
}
