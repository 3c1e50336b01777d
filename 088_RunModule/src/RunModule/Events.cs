using System;

namespace RunModule
{
    /// <summary>
    /// Object-type names; the factory matches on these exact strings.
    /// </summary>
    static class Objects //Названия объектов
    {
        internal const string SRV = "MIDEDEX7000_SRV";
        internal const string PANEL = "MIDEDEX7000_PANEL";
        internal const string PSU = "MIDEDEX7000_PSU";
        internal const string PRINTER = "MIDEDEX7000_PRINTER";
        internal const string CAN = "MIDEDEX7000_CAN";
        internal const string MODULES = "MIDEDEX7000_MODULES";
        internal const string LOOP_MODULES = "MIDEDEX7000_LOOP_MODULES";
        internal const string LOOP = "MIDEDEX7000_LOOP";
        internal const string LOOP_DEVICES = "MIDEDEX7000_LOOP_DEVICES";
        internal const string BUI_MODULES = "MIDEDEX7000_BUI_MODULES";
        internal const string BIO_DEVICES = "MIDEDEX7000_BIO_DEVICES";
        internal const string DZONES = "MIDEDEX7000_DZONES";
        internal const string AZONES = "MIDEDEX7000_AZONES";
        internal const string PZONES = "MIDEDEX7000_PZONES";
        internal const string LEDBOARD = "MIDEDEX7000_LEDBOARD";
    }

    /// <summary>
    /// Short object names without the MIDEDEX7000_ prefix.
    /// </summary>
    static class ObjectsName
    {        
        internal const string PSU = "PSU";
        internal const string PRINTER = "PRINTER";
        internal const string CAN = "CAN";
        internal const string MODULES = "MODULES";
        internal const string LOOP_MODULES = "LOOP_MODULES";
        internal const string LOOP = "LOOP";
        internal const string LOOP_DEVICES = "LOOP_DEVICES";
        internal const string BUI_MODULES = "BUI_MODULES";
        internal const string BIO_DEVICES = "BIO_DEVICES";
        internal const string DZONES = "DZONES";
        internal const string AZONES = "AZONES";
        internal const string PZONES = "PZONES";
        internal const string LEDBOARD = "LEDBOARD";
    }

    /// <summary>
    /// Keys of device parameters; "path" is the configuration-file path read in LoadConfig.
    /// </summary>
    static class Params
    {
        internal const string IP = "ip";
        internal const string NAME = "name";
        internal const string PORT = "port";
        internal const string PING = "ping";
        internal const string TIME_RECONNECT = "time_reconnect";
        internal const string ADDRESS = "address";
        internal const string MODBUS_ADDRESS = "modbus_address";
        internal const string path = "path";
    }

    /// <summary>
    /// Names of the reactions the platform can request from the driver.
    /// </summary>
    static class Reacts //Названия реакций
    {
        internal const string PROCESS_ALARM = "PROCESS_ALARM";
        internal const string READ_CFG = "READ_CFG";
        internal const string TREE_BUILD_COMPLETE = "TREE_BUILD_COMPLETE";
    }

    /// <summary>
    /// Names of the events the driver raises.
    /// </summary>
    static class Events //Названия событий
    {
        internal const string SYSTEM_MESSAGE = "SYSTEM_MESSAGE";
        internal const string CONNECT = "CONNECT";
        internal const string DISCONNECT = "DISCONNECT";
        internal const string ERROR_SEND_REACT = "ERROR_SEND_REACT";        
        internal const string REACT_EXECUTED = "REACT_EXECUTED";
        internal const string DUTY = "DUTY";
    }

    /// <summary>
    /// State names; DISCONNECTED has the same value as MidedexAlarmStates.DISCONNECTED.
    /// </summary>
    static class State
    {
        internal const string CONNECTED = "CONNECTED";
        internal const string DISCONNECTED = "DISCONNECTED";
        internal const string ARM = "ARM";
        internal const string DISARM = "DISARM";
        internal const string OK = "OK";
    }

    /// <summary>
    /// Panel command bits. They are flags, so several commands can be sent at once by OR: 0x0001 |
    /// 0x0100 = 0x0101. 0x0004, 0x0040 and 0x0080 are not defined.
    /// </summary>
    [Flags]
    enum CommandEnumPanel : ushort
    {
        /// <summary>Сброс состояния «Пожар» панели</summary>
        RESET_PANEL_FIRE = 0x0001,
        /// <summary>Сброс неисправностей, которые не были отключены</summary>
        CLEAR_PANEL_FAULT_AFTER_SOME_FAULT_DISABLE = 0x0002,
        /// <summary>ПРОПУСТИТЬ ПТЗ зон тушения и Автоматики (обход задержек)</summary>
        SKIP_ALARM_OUTPUTS_AZONES_DELAY = 0x0008,
        /// <summary>УВЕЛИЧИТЬ ПТЗ зон тушения и Автоматики на 1 минуту (с момента вызова команды)</summary>
        INCREASE_ALARM_OUTPUTS_AZONES_DELAY_BY_1_MINUTE = 0x0010,
        /// <summary>ПОДАВИТЬ активные выходы пожарной тревоги и зон тушения/Автоматики</summary>
        SUPPRESS_ACTIVE_ALARM_OUTPUTS_AZONES = 0x0020,
        /// <summary>ПОДАВИТЬ звуковой сигнал встроенного буззера</summary>
        SUPPRESS_BUI_BUZZERS = 0x0100,
    }

    /// <summary>
    /// Panel status bits take the high byte of the word, 0x0400 to 0x8000, so they never overlap
    /// the command bits.
    /// </summary>
    [Flags]
    enum EventEnumPanel : ushort
    {
        FIRE_STATE = 0x0400,
        FAULT_STATE = 0x0800,
        DISABLEMENTS_INHIBITS_STATE = 0x1000,
        ALARM_STATE_AZONES_PZONES_STATE = 0x2000,
        OUTPUT_DEVICES_STATE = 0x4000,
        INPUT_DEVICES_STATE_HAS_CHANGES = 0x8000,
    }

    /// <summary>
    /// PSU, printer, CAN, loop, module and BUI commands share one layout: 0x0001 disables the
    /// fault, 0x0004 clears it.
    /// </summary>
    [Flags]
    enum CommandEnumPsu : ushort
    {
        /// <summary>Подтвердить неисправность и отключить контроль</summary>
        DISABLE_PSU_FAULT = 0x0001,
        /// <summary>Сбросить неисправность (только если она есть)</summary>
        CLEAR_PSU_FAULT_ATTEMPT_ONLY_OPERATION = 0x0004,
    }

    [Flags]
    enum CommandEnumPrinter : ushort
    {
        /// <summary>Подтвердить неисправность и отключить контроль</summary>
        DISABLE_PRINTER_FAULT = 0x0001,
        /// <summary>Сбросить неисправность (только если она есть)</summary>
        CLEAR_PRINTER_FAULT_ATTEMPT_ONLY_OPERATION = 0x0004,
    }

    [Flags]
    enum CommandEnumCan : ushort
    {
        /// <summary>Подтвердить неисправность и отключить контроль</summary>
        DISABLE_NET_FAULT = 0x0001,
        /// <summary>Сбросить неисправность (только если она есть)</summary>
        CLEAR_NET_FAULT = 0x0004,
    }

    [Flags]
    enum CommandEnumLoop : ushort
    {
        /// <summary>Подтвердить неисправность и отключить контроль</summary>
        DISABLE_LOOP_FAULT = 0x0001,
        /// <summary>Сбросить неисправность (только если она есть)</summary>
        CLEAR_LOOP_FAULT_ATTEMPT_ONLY_OPERATION = 0x0004,
    }

    /// <summary>
    /// Loop-device and bio-device commands add 0x0002 to set or reset inhibit and 0x0020 to confirm
    /// an input.
    /// </summary>
    [Flags]
    enum CommandEnumLoopDevice : ushort
    {
        /// <summary>Подтвердить неисправность и отключить контроль</summary>
        DISABLE_DEVICE = 0x0001,
        /// <summary>Установить или сбросить инибитирование</summary>
        INHIBIT_DEVICE = 0x0002,
        /// <summary>Сбросить неисправность (только если она есть)</summary>
        CLEAR_DEVICE_FAULT_ATTEMPT_ONLY = 0x0004,
        /// <summary>Подтвердить срабатывание входа устройства</summary>
        CONFIRM_DEVICE_INPUT_CHANGED_INDICATION = 0x0020,
    }

        [Flags]
    enum CommandEnumModule : ushort
    {
        /// <summary>Подтвердить неисправность и отключить контроль</summary>
        DISABLE_MODULE_FAULT = 0x0001,
        /// <summary>Сбросить неисправность</summary>
        CLEAR_MODULE_FAULT = 0x0004,
    }

    [Flags]
    enum CommandEnumBui : ushort
    {
        /// <summary>Подтвердить неисправность и отключить контроль</summary>
        DISABLE_BUI_FAULT = 0x0001,
        /// <summary>Сбросить неисправность (только если она есть)</summary>
        CLEAR_BUI_FAULT_ATTEMPT_ONLY_OPERATION = 0x0004,
    }

    [Flags]
    enum CommandEnumBioDevices : ushort
    {
        /// <summary>Подтвердить неисправность и отключить контроль</summary>
        DISABLE_BIODEV = 0x0001,
        /// <summary>Установить или сбросить инибитирование</summary>
        INHIBIT_BIODEV = 0x0002,
        /// <summary>Сбросить неисправность (только если она есть)</summary>
        CLEAR_BIODEV_FAULT_ATTEMPT_ONLY_OPERATION = 0x0004,
        /// <summary>Подтвердить срабатывание входа устройства</summary>
        CONFIRM_BIODEV_INPUT_CHANGED_INDICATION = 0x0020,
    }

    /// <summary>
    /// Bio-device state word. The low byte holds the status bits; the line-fault bits sit at 0x2000
    /// to 0x8000.
    /// </summary>
    [Flags]
    enum StateEnumBioDevices : ushort
    {
        /// <summary>Отключение контроля устройства</summary>
        BIODEV_IS_DISABLED = 0x0001,
        /// <summary>Устройство является неактивным блокируемым устройством, пока активен инибитный вход</summary>
        BIODEV_IS_INHIBITED = 0x0002,
        /// <summary>Обнаружена неисправность устройства. Подробности смотрите в Коды неисправности устройства</summary>
        BIODEV_HAS_FAULT = 0x0004,
        /// <summary>Имеет место состояние «Пожар» (только для входных устройств)</summary>
        BIODEV_HAS_FIRE_INDICATION = 0x0008,
        /// <summary>Реле активно. Если 1, а вход устройства активен, BIODEV_IS_TOLD_ON_BY_SOMEONE установлен</summary>
        BIODEV_OUTPUT_IS_ACTIVE = 0x0010,
        /// <summary>Активация входа устройства. Если 1, а реле активно, BIODEV_IS_TOLD_ON_BY_SOMEONE установлен</summary>
        BIODEV_INPUT_IS_ACTIVE = 0x0020,
        /// <summary>Имеет место состояние активированного выхода F*RE (только для выходных устройств)</summary>
        BIODEV_OUTPUT_FBRE_FWRE = 0x0040,

        ///<summary>Соответствует информации в байте 4 таблицы «Состояние устройства»</summary>
        BIODEV_IS_INPUT_DEVICE = 0x0080,

        /// <summary>Истек таймаут ожидания подтверждения, выявленный во входе TPS, отображающий состояние FBRE/FWRE</summary>
        FBRE_FWRE_CONFIRM_TIMEOUT = 0x2000,
        /// <summary>Короткий обрыв в линии на входе DG (таблица «Состояния устройства циклического контроля» байт 3)</summary>
        CREEPING_SHORT = 0x4000,
        /// <summary>Обрыв в линии на входе DG (таблица «Состояния устройства циклического контроля» байт 3)</summary>
        CREEPING_OPEN = 0x8000,
    }

    /// <summary>
    /// Not flags: these are whole fault codes, and 3 means output overload, not short plus open (1
    /// | 2).
    /// </summary>
    enum StateEnumBioDevicesBiodevfault : ushort
    {
        /// <summary> Короткое замыкание шлейфа сигнализации</summary>
        FAULT_SHORT = 0x0001,
        /// <summary> Обрыв шлейфа сигнализации</summary>
        FAULT_OPEN = 0x0002,
        /// <summary>Перегрузка выхода</summary>
        OUTPUT_OVERLOAD = 0x0003,
    }

    /// <summary>
    /// Zone commands are plain values 1 to 3, not bits, so they cannot be combined. The same holds
    /// for D- and A-zones.
    /// </summary>
    enum CommandEnumPzone
    {
        /// <summary>Переход в состояние неактивна и неинибитирована</summary>
        DISABLE_PZONE = 0x0001,
        /// <summary>Переход в состояние инибитирования или сброс инибитирования</summary>
        INHIBIT_PZONE = 0x0002,
        /// <summary>Активация зоны (подтверждение срабатывания триггера или проверки)</summary>
        ENABLE_PZONE = 0x0003,
    }

    enum CommandEnumDzone
    {
        /// <summary>Переход в состояние неактивна и неинибитирована</summary>
        DISABLE_DZONE = 0x0001,
        /// <summary>Переход в состояние инибитирования или сброс инибитирования</summary>
        INHIBIT_DZONE = 0x0002,
        /// <summary>Активация зоны (подтверждение срабатывания детектора или проверки)</summary>
        ENABLE_DZONE = 0x0003,
    }

    enum CommandEnumAzone
    {
        /// <summary>Переход в состояние неактивна и неинибитирована</summary>
        DISABLE_AZONE = 0x0001,
        /// <summary>Переход в состояние инибитирования или сброс инибитирования</summary>
        INHIBIT_AZONE = 0x0002,
        /// <summary>Активация зоны</summary>
        ENABLE_AZONE = 0x0003,
    }

    /// <summary>
    /// Alarm-zone state bits; 0x0004 is not defined.
    /// </summary>
    [Flags]
    enum StateEnumAzone : ushort
    {
        AZONE_IS_DISABLED = 0x0001,
        AZONE_IS_INHIBITED = 0x0002,
        AZONE_IS_ACTIVE = 0x0008,
        AZONE_IS_DELAYED = 0x0010,
        AZONE_IS_SUPPRESSED = 0x0020,
        AZONE_IS_ACTIVE_IN_WARNING_MODE = 0x0040,
    }
}
