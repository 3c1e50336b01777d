using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.forteza.module.api;

/// <summary>
/// Codes of the device line: frame commands and answers, parameter and action codes, device types.
/// </summary>
public static class Proto
{
    /// <summary>
    /// Frame command byte. Requests are below 0x40, device answers from 0x40, driver-level results from 0xF0.
    /// </summary>
    public enum Commands : byte
    {
        CMD_REQ_STATE = 0x01,
        CMD_REQ_AREA_1 = 0x02,
        CMD_PAR_READ = 0x03,
        CMD_PAR_SAVE = 0x04,
        CMD_PAR_EXEC = 0x05,
        CmdConfigChange = 0x06,
        ANSWER_CMD_DEV_REARM = 0x40,
        ANSWER_CMD_INFO_ZONE = 0x41,
        ANSWER_CMD_DEV_INIT = 0x42,
        ANSWER_CONNECT_OK = 0xF0,
        Test = ANSWER_CONNECT_OK,
        ANSWER_CONNECT_ALREADY = 0xF1,
        ANSWER_TRANSP_ERR = 0xFC,
        ANSWER_TRANSPORT_TIMEOUT = 0xFD,
        ANSWER_GENERAL_ERROR = 0xFE
    }

    /// <summary>
    /// Device answers: armed with no alarm, disarmed, state or parameter data, no answer; a lost device reads as the
    /// general error.
    /// </summary>
    public enum Answers : byte
    {
        ANS_STATENORM = Commands.ANSWER_CMD_DEV_REARM,
        ANS_STATE = Commands.ANSWER_CMD_INFO_ZONE,
        ANS_STATENOPROT = Commands.ANSWER_CMD_DEV_INIT,
        ANS_NOTANSWERED = 0x43,
        ANS_DISCONNECTED = Commands.ANSWER_GENERAL_ERROR
    }

    /// <summary>
    /// First data byte of CMD_PAR_EXEC (actions) and of CMD_PAR_READ/CMD_PAR_SAVE/CmdConfigChange (parameters).
    /// </summary>
    public enum CmdCodes : byte
    {
        Arm = 0x01,
        Disarm = 0x02,
        WorkingMode = 0x03,
        StudyMode = 0x04,
        SetPower = 0x05,
        UnsetPower = 0x06,
        CMD_REMOTE_CONTROL = 0x07,
        SendRc = CMD_REMOTE_CONTROL,
        DutyMode = 0x08,
        AdjustMode = 0x09,
        ThresholdMode = 0x0A,
        LedOnline = 0x0B,
        LedOffline = 0x0C,
        DEVICE_ARM = 0x11,
        DEVICE_DISARM = 0x12,
        DEVICE_WORKMODE = 0x13,
        DEVICE_LEARNMODE = 0x14,
        DEVICE_SETPOWER = 0x15,
        DEVICE_UNSETPOWER = 0x16,
        DEVICE_REMOTECTRL = 0x17,
        CMD_SRV_CTRL_MODE = 0x22,
        CMD_SRV_STATE = 0x23,
        CMD_SRV_CH_ONOFF = 0x24,
        CMD_SRV_DEF_ACT = 0x25,
        CMD_SRV_PC_ACT = 0x26,
        CMD_SRV_TH_A1 = 0x27,
        CMD_SRV_TH_A2 = 0x28,
        CMD_SRV_TH_B = 0x29,
        CMD_SRV_GAIN_A1 = 0x2A,
        CMD_SRV_GAIN_A2 = 0x2B,
        CMD_SRV_GAIN_B = 0x2C,
        CMD_SRV_SENS0 = 0x2D,
        CMD_SRV_ZONE = 0x2E,
        CMD_SRV_TIMER0 = 0x2F,
        CMD_SRV_BRIGHTNESS = 0x30,
        CMD_REQ_AREA_1 = 0x31,
        CMD_REQ_AREA_2 = 0x32
    }

    /// <summary>
    /// Device type, the second data byte of the CMD_REQ_AREA_1 answer.
    /// </summary>
    public enum DeviceTypes : byte
    {
        TYPE_SINGLE = 0x01,
        TYPE_DOUBLE = 0x02,
        TYPE_FORMAT = 0x03,
        TYPE_SENSOR = 0x04,
        TYPE_LIANA = 0x05,
        TYPE_LED = 0x06,
        TYPE_FORTEZA_M = 0x07,
        TYPE_FORT_K = 0x08
    }

    /// <summary>
    /// Products by their device type.
    /// </summary>
    public enum ProductList
    {
        FORTEZA_SINGLE = DeviceTypes.TYPE_SINGLE,
        FORTEZA_DOUBLE = DeviceTypes.TYPE_DOUBLE,
        FORTEZA_FORMAT = DeviceTypes.TYPE_FORMAT,
        FORTEZA_SENSOR = DeviceTypes.TYPE_SENSOR,
        FORTEZA_LIANA = DeviceTypes.TYPE_LIANA,
        FORTEZA_LED = DeviceTypes.TYPE_LED,
        FORTEZA_M = DeviceTypes.TYPE_FORTEZA_M,
        FORTEZA_FORT_K = DeviceTypes.TYPE_FORT_K
    }

    /// <summary>
    /// A Liana channel, on (bit 5 set) or off.
    /// </summary>
    public enum ChannelOnOffState
    {
        CH_OFF,
        CH_ON
    }

    /// <summary>
    /// The unit type (an Objects constant), the product and its localized name for a device type; false for a type
    /// the driver does not know.
    /// </summary>
    public static bool TryGetMarkerByType(IStringLocalizer localizer, byte type, out (string, ProductList, string) marker)
    {
        string? unitType = (DeviceTypes)type switch
        {
            DeviceTypes.TYPE_SINGLE => "AX_FORTEZA_SINGLE",
            DeviceTypes.TYPE_DOUBLE or DeviceTypes.TYPE_FORMAT => "AX_FORTEZA_DOUBLE",
            DeviceTypes.TYPE_SENSOR or DeviceTypes.TYPE_LIANA => "AX_FORTEZA_SENSOR",
            DeviceTypes.TYPE_LED => "AX_FORTEZA_LED",
            DeviceTypes.TYPE_FORTEZA_M => "AX_FORTEZA_FORTEZA_M",
            DeviceTypes.TYPE_FORT_K => "AX_FORTEZA_FORT_K",
            _ => null
        };
        var product = (ProductList)type;
        marker = (unitType ?? string.Empty, product, unitType is null ? string.Empty : localizer["product_" + product.ToString().ToLower()]);
        return unitType is not null;
    }

    /// <summary>
    /// A state request takes a state answer; a configuration, parameter or action request takes a data answer.
    /// </summary>
    public static bool IsCommandsValidAnswer(ILogger logger, Commands command, Answers answer)
    {
        var valid = command switch
        {
            Commands.CMD_REQ_STATE => answer is Answers.ANS_STATENORM or Answers.ANS_STATENOPROT or Answers.ANS_STATE,
            Commands.CMD_REQ_AREA_1 or Commands.CMD_PAR_READ or Commands.CMD_PAR_SAVE or Commands.CMD_PAR_EXEC
                or Commands.CmdConfigChange => answer == Answers.ANS_STATE,
            _ => false
        };
        if (!valid)
            logger.LogWarning(consts.PARAMS.LoggerID, "Answer {answer} does not fit command {command}", answer, command);
        return valid;
    }
}
