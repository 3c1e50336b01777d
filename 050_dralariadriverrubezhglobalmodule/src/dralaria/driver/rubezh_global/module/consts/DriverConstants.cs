using Microsoft.Extensions.Logging;

namespace dralaria.driver.rubezh_global.module.consts;

/// <summary>
/// Fixed names and codes for this driver: brand and model, the root and controller codes, the
/// object-kind codes of the device tree, parameter keys and command identifiers.
/// </summary>
internal static class DriverConstants
{
    internal const string ASM_NAME = "dralaria.driver.rubezh_global";
    /// <summary>
    /// Built anew on each access, always with id 125 and name RubezhGlobal, so every log entry of
    /// the driver shares one event id.
    /// </summary>
    internal static EventId LogId => new(125, "RubezhGlobal");
    internal const string BRAND = "Rubezh";
    internal const string MODEL = "GLOBAL MONITOR";

    internal const string ROOT = "AX_RUBEZH_GLOBAL";

    internal const string CONTROLLER = "CNT";

    //Компоненты неинтеллектуального контроллера Глобал-10
    internal const string AX_RUBEZH_GL_LINE = "LINE"; //Линия АЛС		NONINTELIINE
    internal const string AX_RUBEZH_GL_MAIN_CNTR = "MAIN"; // Контроллер ГЛОБАЛ	INTELINONINTELMAIN

    /// <summary>
    /// Codes repeat across parents. SENSORGROUP, RELAYGROUP, KAU, INPUT, DEVICE and LINK occur
    /// twice, REL four times and SNR six times, so a code alone cannot be mapped back to a single
    /// constant.
    /// </summary>
    internal const string AX_RUBEZH_GL_INDICATOR_GROUP =
        "SENSORGROUP"; //Интелекутальные устройства на линии	NONINTELSENSORGROUP
    internal const string AX_RUBEZH_GL_INDICATOR = "SNR"; //ИУ	NONINTELSENSOR
    internal const string AX_RUBEZH_GL_RELAY_GROUP = "RELAYGROUP"; //Выходные реле на линии	NONINTELRELAYGROUP
    internal const string AX_RUBEZH_GL_RELAY = "REL"; //Выходное реле	NONINTELRELAY
    internal const string AX_RUBEZH_GL_L_KAU = "KAU"; //Линейное КАУ	NONINTELENGINEERING
    internal const string AX_RUBEZH_GL_L_KAU_SENSOR = "SNR"; //Аналоговый датчик на линейном КАУ	NONINTELENGINEERINGSENSOR
    internal const string AX_RUBEZH_GL_L_KAU_INPUT = "INPUT"; //Шлейф линейного КАУ	NONINTELENGINEERINGINPUT
    internal const string AX_RUBEZH_GL_L_KAU_INPUT_DEVICE = "DEVICE"; //Устройство на шлейфе линейного КАУ	NONINTELENGINEERINGINPUTDEVICE

    internal const string AX_RUBEZH_GL_L_MAIN_DEV = "LMAIN"; //Основныы прибор Лоусэнд	NONINTELMAIN
    internal const string AX_RUBEZH_GL_L_MAIN_DEV_SENSOR_GROUP = "SENSORGROUP"; //Группа аналоговых датчиков Основного прибора Лоусэнд NONINTELMAINSENSORGROUP

    internal const string AX_RUBEZH_GL_L_MAIN_DEV_SENSOR =
        "SNR"; //Аналоговый датчик	NONINTELMAINSENSOR
    internal const string AX_RUBEZH_GL_L_MAIN_DEV_RELAY_GROUP = "RELAYGROUP"; //Группа выходных реле	NONINTELMAINRELAYGROUP
    internal const string AX_RUBEZH_GL_L_MAIN_DEV_RELAY = "REL"; //Выходное реле	NONINTELMAINRELAY
    internal const string AX_RUBEZH_GL_KAU = "KAU"; //КАУ	NONINTELMAINENGINEERING
    internal const string AX_RUBEZH_GL_KAU_SENSOR = "SNR"; //Аналоговый датчик	NONINTELMAINENGINEERINGSENSOR
    internal const string AX_RUBEZH_GL_KAU_INPUT = "INPUT"; //Шлейф КАУ	NONINTELMAINENGINEERINGINPUT
    internal const string AX_RUBEZH_GL_KAU_INPUT_DEVICE = "DEVICE"; //Устройство на шлейфе КАУ	NONINTELMAINENGINEERINGINPUTDEVICE
    internal const string AX_RUBEZH_GL_KAU_INPUT_DEVICE_SENSOR = "SNR";
    internal const string AX_RUBEZH_GL_KAU_INPUT_SENSOR = "SNR"; //Аналоговый датчик на шлейфе КАУ	NONINTELMAINENGINEERINGINPUTSENSOR
    internal const string AX_RUBEZH_GL_KAU_RM = "KAURM"; //Исполнительный модуль на шлейфе КАУ	NONINTELMAINENGINEERINGKAURM
    internal const string AX_RUBEZH_GL_KAU_RM_RELAY = "REL"; //Реле на рекльсере	NONINTELMAINENGINEERINGRELAY
    internal const string ZONE = "ZONE"; //Зона	ZONE
    internal const string ZONE_GUARD = "GUARDZONE"; //Охранная зона	ZONEGUARD
    internal const string AX_RUBEZH_GL_DIRECTION = "DIRECTION"; //Пожарное направление	DIRECTION
    internal const string AX_RUBEZH_GL_MPT = "MPT"; //Пороговый элемент	MPT
    internal const string AX_RUBEZH_GL_PUMP_STATION = "PUMPSTATION"; //Насосная станция	PUMPSTATION
    internal const string AX_RUBEZH_GL_GUARD_ZONE_LINK = "LINK"; // Единица на охранной зоне для точек доступа

    internal const string AX_RUBEZH_GL_TPU = "TPU"; // ТПУ Меркурий	TPU
    internal const string AX_RUBEZH_GL_TPU_LINK = "LINK"; // Канал связи с ТПУ Меркурий	TPULINK
    internal const string AX_RUBEZH_AX_DEF = "DEF";
    /// <summary>
    /// RELGROUP here and DEVRELGROUP below differ from the RELAYGROUP code used by the other relay
    /// groups.
    /// </summary>
    internal const string AX_RUBEZH_GL_TPU_RELAY_GROUP = "RELGROUP"; // Группа выходных реле ТПУ Меркурий	TPURELAYGROUP
    internal const string AX_RUBEZH_GLOBAL_MAIN_TPU_RELGROUP_REL = "REL"; // Выходное реле ТПУ Меркурий	TPURELAY		
    internal const string AX_RUBEZH_GL_MAIN_DEV_RELAY_GROUP = "DEVRELGROUP"; //Группа выходных реле Основного прибора Лоусэнд	NONINTELMAINRELAYGROUP

    internal const string PARAM_GLOBAL_UID = "global_uid";
    internal const string PARAM_LINK_UID = "link_uid";
    internal const string PARAM_GLOBAL_TYPE = "global_type";
    internal const string PARAM_GLOBAL_DRIVER_ID = "global_driver_id";
    internal const string PARAM_GLOBAL_ADDRESS = "global_address";

    /// <summary>
    /// Values follow declaration order, not the numbers in the names: COMMBIT_20_0 is 0,
    /// COMMBIT_11_0 is 4 and COMMBIT_20_1 is 15. Inserting or reordering members shifts the values
    /// of all later ones.
    /// </summary>
    internal enum Command
    {
        COMMBIT_20_0,
        COMMBIT_21_0,
        COMMBIT_22_0,
        COMMBIT_23_0,
        COMMBIT_11_0,
        COMMBIT_11_1,
        COMMBIT_11_2,
        COMMBIT_11_3,
        COMMBIT_13_0,
        COMMBIT_13_1,
        COMMBIT_13_2,
        COMMBIT_13_3,
        COMMBIT_14_0,
        COMMBIT_18_0,
        COMMBIT_19_0,
        COMMBIT_20_1
    }
}
